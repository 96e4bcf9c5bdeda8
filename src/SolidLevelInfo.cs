/*
 * Holds shared game constants in the singleton info: the first instance survives scene loads and
 * later duplicates are destroyed. Awake fills the colour, silo count, price and wait-time lists
 * and the text rotation that other scripts read.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SolidLevelInfo : MonoBehaviour
{
    public static SolidLevelInfo info;
    public List<Color> FabColor;
    public List<int> SiloCount;
    public List<BigNumber[]> SiloPrice;
    public Vector3 Textausrichtung;
    public List<TimeSpan> warteZeiten;
    public List<TimeSpan> warteZeitenErlass;
    /// <summary>
    /// Scale that ShelfMath uses when converting a cash shortfall into a super cash price.
    /// </summary>
    public float ValueSuperCashPerSecond = 0.05f;
    public TimeSpan VideoWait = new TimeSpan(0, 5, 0);

    void Awake()
    {
        if (info == null)
        {
            DontDestroyOnLoad(gameObject);
            info = this;
        }
        else if (info != this)
        {
            Destroy(gameObject);
        }


        FabColor.Add(new Color(0.57f, 0.3f, 0f));
        FabColor.Add(new Color(1f, 1f, 0f));
        FabColor.Add(new Color(0f, 0.2f, 0f));
        FabColor.Add(new Color(1f, 0f, 1f));
        FabColor.Add(new Color(0f, 0f, 1f));
        FabColor.Add(new Color(0f, 1f, 1f));


        SiloCount.Add(1);
        SiloCount.Add(2);
        SiloCount.Add(3);
        SiloCount.Add(4);
        SiloCount.Add(5);


        // Only the three-argument price overload is used, which takes the scene explicitly instead
        // of reading GameControl.control.lastopend.
        ShelfMath shelfMath = new ShelfMath();
        SiloPrice = new List<BigNumber[]>();
        for (int i = 0; i < 5; i++)
        {
            // One row per scene index 0 to 4. Entry 0 is an empty BigNumber, and entries 1 to 4
            // are the price of the first shelf of silos 1 to 4. Scene 0, silo 1 has weight 6 and
            // so uses the formula.
            SiloPrice.Add(new BigNumber[]{new BigNumber(), shelfMath.berechneShelfBasisKosten(1,0,i),
                                          shelfMath.berechneShelfBasisKosten(2, 0, i),
                                          shelfMath.berechneShelfBasisKosten(3, 0, i),
                                          shelfMath.berechneShelfBasisKosten(4, 0, i)});
        }

        warteZeiten = new List<TimeSpan>();
        
        warteZeiten.Add(new TimeSpan(1,01,1));
        warteZeiten.Add(new TimeSpan(2,00,0));
        warteZeiten.Add(new TimeSpan(4,00,0));
        warteZeiten.Add(new TimeSpan(8, 00, 0));
        warteZeiten.Add(new TimeSpan(16, 00, 00));

        warteZeitenErlass = new List<TimeSpan>();
        warteZeitenErlass.Add(new TimeSpan(1, 1, 1));
        warteZeitenErlass.Add(new TimeSpan(0, 30, 0));
        warteZeitenErlass.Add(new TimeSpan(1, 00, 0));
        warteZeitenErlass.Add(new TimeSpan(2, 0, 0));
        warteZeitenErlass.Add(new TimeSpan(4, 00, 00));

        Textausrichtung = new Vector3(31f, 46f,0f);

    }

    // Use this for initialization
    void Start()
    {
      

    }
}
