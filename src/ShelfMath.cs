/*
 * Prices shelves and shelf levels and computes per-shelf throughput for the silos of the current
 * scene. It reads shelf counts and levels from GameControl.control.getCurrentSceneVars() and
 * spends money through GameControl. Every price and throughput comes from an integer weight built
 * from scene, silo and shelf index; the weight selects either a fixed price or a growth formula.
 * The buy methods deduct first, then raise the scene counters, then call updateAll. updateAll
 * rebuilds the cached per-silo throughput list and the total that other scripts read once
 * valuesReady is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class ShelfMath
{

    private List<BigNumber> durchsaetze;
    
    private BigNumber costNextShelf = new BigNumber(); //Regaleinrichtungspreisdekoration
    private BigNumber costNextLevel = new BigNumber(); //Regallevelpreisdekoration

    private int Level = 1;
    private int Shelfs = 1;
    public BigNumber ShelfCostFirstLevel = new BigNumber(20, 0);

    /// <summary>
    /// Set to true only at the end of updateAll, so it stays false until init or a purchase has
    /// filled the throughput values.
    /// </summary>
    public bool valuesReady; // wird von vielen Anderen Skripten benötigt(GSS)
    private BigNumber DurchsatzTotal = new BigNumber();

    public ShelfMath()
    {
        durchsaetze = new List<BigNumber>();
        for (int i = 0; i < 5; i++)
        {
            durchsaetze.Add(new BigNumber());

        }
    }

    public void init()
    {
        updateAll();
    }

    public BigNumber calcCostShelf(int Silo)//costructing the next shelf
    {

  int  ShelfOpen=GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo];

        return berechneShelfBasisKosten(Silo, ShelfOpen);
    }

    public BigNumber berechneShelfBasisKosten(int Silo, int ShelfOpen)
    {
        return berechneShelfBasisKosten(Silo, ShelfOpen, GameControl.control.lastopend);



    }


    /// <summary>
    /// Weights 1 to 4 get fixed prices and higher weights use the formula. Its factor
    /// 1/(3·sqrt(g+6))+0.25 shrinks as the weight grows: for weight 6 it is 1/(3·3.464)+0.25 ≈
    /// 0.346, applied after 19 ^ 6 and ×160.
    /// </summary>
    public BigNumber berechneShelfBasisKosten(int Silo, int ShelfOpen, int aktuelleSzene)
    {
    int  gewicht = calcShelfGewicht(Silo, ShelfOpen, aktuelleSzene);
        BigNumber kosten = new BigNumber(19, 0);
        kosten ^= gewicht;
        kosten *= 160f;
        kosten *= 1 / (3f * Mathf.Sqrt(gewicht + 6f)) + 0.25f;

        // kosten is computed before these branches but only used for weight 5 and above.
        if (gewicht == 1) {
            return ShelfCostFirstLevel;
      
         }else if (gewicht == 2)
        {
            return new BigNumber(2000, 0);
        }else if (gewicht == 3)
        {
            return new BigNumber(15000, 0);
        }else if (gewicht == 4)
        {
            return new BigNumber(1.2, 6);
        }else{
            return kosten;
        }
        


    }
    /// <summary>
    /// True= kaufbar
    /// </summary>
    /// <param name="Silo"></param>
    public bool checkCostShelf(int Silo)
    {
        // A silo holds at most five shelves, so at five or more this returns false. The price must
        // be strictly below total wealth, so equal wealth also returns false.
        if (GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo] < 5)
        {
            return (calcCostShelf(Silo) < GameControl.control.getGesamtVermoegen());
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// -1 =maximales Level erreicht
    /// 0 =nicht kaufbar
    /// 1 kaufbar
    /// </summary>
    /// <param name="Silo"></param>
    /// <param name="Shelf"></param>
    public short checkCostLevel(int Silo, int Shelf)
    {
        // Levels are capped at 400 per shelf, which returns -1. Below the cap it returns 1 when
        // the level price is strictly under total wealth, else 0.
        if (GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf] < 400) { 
            
            if (calcCostLevel(Silo,Shelf)<GameControl.control.getGesamtVermoegen()) {
            return 1;
            }
            else
            {
                return 0;
            }
        }
        else
        {
        return -1;
        }
       
    }

     public bool checkCostShelfSuperCash(int Silo)
    {
        return (calcCostShelfSuperCash(Silo) < GameControl.control.getSuperCash());
    }

    int calcShelfGewicht(int Silo, int ShelfOpen)
    {
        return calcShelfGewicht(Silo, ShelfOpen, GameControl.control.lastopend);
    }
    /// <summary>
    /// Both indices become 1-based, the scene adds its triangular number (0, 1, 3, 6, …) of silo
    /// blocks, and each block spans five shelves. Scene 0, silo 0, shelf 0 gives 1 + 5·0 = 1. Scene
    /// 0, silo 1, shelf 0 gives 1 + 5·1 = 6. Scene 2, silo 0, shelf 0 gives 1 + 5·(3+1−1) = 16.
    /// </summary>
    int calcShelfGewicht(int Silo, int ShelfOpen, int aktuelleSzene)
    {
   
        Silo++;
        ShelfOpen++;
        int plusgewicht = (aktuelleSzene * (aktuelleSzene + 1) / 2 + Silo);
        return ShelfOpen + 5 * (plusgewicht - 1);//Die Grundgewichtszählung muss jede Szene mit einbezogen werden.
    }
    /// <summary>
    /// berechnet die Kosten um das Regal aufzubessern
    /// mindestens 10 CASH kosten
    /// </summary>
    /// <param name="Silo"></param>
    /// <returns></returns> 
    public int calcCostShelfSuperCash(int Silo)
    {
        int superCashKosten;
        // When wealth already covers the cash price, the super cash price is the minimum of 10.
        // Otherwise the shortfall is divided by total idle cash and scaled by
        // ValueSuperCashPerSecond.
        if (calcCostShelf(Silo)>GameControl.control.getGesamtVermoegen()) {
            BigNumber dif = (calcCostShelf(Silo)-GameControl.control.getGesamtVermoegen())/GameControl.control.getTotalIdleCash() * SolidLevelInfo.info.ValueSuperCashPerSecond;
            superCashKosten = dif.ToInt32();
        }
        else
        {          
          return 10;
        }
        
        // Clamping: a value above 10000 or below 0 becomes 10000, 11 to 10000 is kept, and 0 to 10
        // becomes 10. For example, 250 stays 250 and 3 becomes 10.
        if (superCashKosten > 10000 || superCashKosten < 0)
        {
            return 10000;
        }

        if (superCashKosten > 10)
        {
                    return superCashKosten;         
        }

        return 10;
    }
    public BigNumber calcCostLevel(int Silo, int Shelf)
    {
        // The shelf index is passed where the open-shelf count goes, so the level price starts
        // from the base price of that shelf's own weight. It then grows with 1.2 ^ level and is
        // scaled by 0.08.
        BigNumber cost = berechneShelfBasisKosten(Silo, Shelf);
        cost *=  (new BigNumber(1.2, 0) ^ GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf]) ;
        cost *= 0.08f;
        return cost;
    }

    public int checkLevel(int Silo, int Shelf)
    {
        return GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf];
    }

    /// <summary>
    ///  in Stueck/Sekunde 12%durchsatz kapazität
    /// </summary>
    /// <returns></returns>
    public BigNumber getInitDurchsatz(int Silo, int Shelf)
    {
     int    gewicht = calcShelfGewicht(Silo, Shelf);
        BigNumber d = new BigNumber(19, 0);

        d ^= gewicht;
        d *= 0.12f;
        return d;
    }
    /// <summary>
    /// mehr
    /// Regalselbereich aufstocken
    /// </summary>
    /// <returns></returns>
    public bool buyNextShelf(int Silo)
    {           
        
        if (GameControl.control.decVermoegen(calcCostShelf(Silo)))
        {

            // The count rises only after decVermoegen succeeded, and before updateAll, so the new
            // shelf is included in the throughput sums.
            GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo]++;

            updateAll();
            // After the increment, the bought shelf's index is count − 1, so the reported step is
            // the weight of the shelf just bought.
            AnalyticsEvent.AchievementStep(calcShelfGewicht(Silo, GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo] - 1), "Shelf");
            Debug.Log("Shelfkauf");
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool buyLevelUp(int Silo, int Shelf)
    {

        if (GameControl.control.decVermoegen(calcCostLevel(Silo, Shelf)))
        {

            GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf]++;

            updateAll();
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool buyShelfSuperCash(int Silo)
    {
        if (GameControl.control.decSuperCash(calcCostShelfSuperCash(Silo)))
        {
           GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo]++;

            updateAll();
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// min
    /// </summary>
    /// <param name="Silo"></param>
    /// <param name="Shelf"></param>
    /// <param name="Delta"></param>
    /// <returns></returns>
    public BigNumber getShelfDurchsatzDelta(int Silo, int Shelf, int Delta)
    {
        BigNumber alt = getShelfDurchsatz(Silo, Shelf, GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf]);
        BigNumber neu = getShelfDurchsatz(Silo, Shelf, GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf] + Delta);   

         return  neu-alt;
    }
    /// <summary>
    /// min
    /// </summary>
    /// <param name="Silo"></param>
    /// <param name="Shelf"></param>
    /// <returns></returns>
    public BigNumber getShelfDurchsatz(int Silo, int Shelf)
    {
        return getShelfDurchsatz(Silo, Shelf, GameControl.control.getCurrentSceneVars().LevelPerShelf[Silo, Shelf]);
    }

    public BigNumber getShelfDurchsatz(int Silo, int Shelf, int Level)
    {
        BigNumber initD = getInitDurchsatz(Silo, Shelf);
        return initD * (new BigNumber(1.19, 0) ^ Level);
    }
    public BigNumber getShelfDelta(int Silo)
    {

        // Open shelves occupy indices 0 to count − 1, so passing the count gives the throughput of
        // the next, not yet opened shelf.
        return  getShelfDurchsatz(Silo,  GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo]);
    }

    public void updateDurchsatz(int Silo)
    {
        BigNumber temp = new BigNumber();
        for (int i = 0; i < GameControl.control.getCurrentSceneVars().shelfLevelInfo[Silo]; i++)
        {
            temp += getShelfDurchsatz(Silo,i);
        }
        durchsaetze[Silo] = temp;
    }

    public void updateAll()
    {
        // All five entries are zeroed first so that silos beyond SilosOpen read zero rather than
        // an earlier value. The total is summed last, after every open silo is recomputed.
        for (int i = 0; i < durchsaetze.Count; i++)
        {
            durchsaetze[i].setZero();
        }

        for (int i = 0; i < GameControl.control.getCurrentSceneVars().SilosOpen; i++)
        {
            updateDurchsatz(i);
        }
        calcTotalDurchsatz();
        valuesReady = true;
    }

    private void calcTotalDurchsatz()
    {
        DurchsatzTotal = new BigNumber();
        foreach (BigNumber d in durchsaetze)
        {
            DurchsatzTotal += d;
        }
    }

    public BigNumber getDurchsatzTotal()
    {
        return DurchsatzTotal;
    }

    public List<BigNumber> getdurchsaetze()
    {
        return durchsaetze;
    }
}
