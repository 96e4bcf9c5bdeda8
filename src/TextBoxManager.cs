/*
 * Keeps the transforms of value and level text meshes and refreshes them from the scene vars at
 * GameControl.control.lastopend. It also forwards keyed values to a DynamischeHilfe found by tag.
 * Fields must be added in a fixed order, because the refreshes address them by index 0 to 3. As a
 * plain class, its Start and Update are never called by Unity.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextBoxManager
{




    private List<Transform> textfelder;
    private List<Transform> levelfelder;
    private DynamischeHilfe dynHelp;

    private Dictionary<int, BigNumber> dic;

    public TextBoxManager()
    {
        textfelder = new List<Transform>();
        levelfelder = new List<Transform>();
        dic = new Dictionary<int, BigNumber>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void addTextfeld(Transform t)
    {
        textfelder.Add(t);
    }

    public void addLevelfeld(Transform t)
    {
        levelfelder.Add(t);
    }

    public void updateTextSiloChange()
    {
    }

    public void updateAllTextBox()
    {
        textfelder[0].GetComponent<TextMesh>().text = "" + GameControl.control.SceneVars[GameControl.control.lastopend].VorratSilo1;
        textfelder[1].GetComponent<TextMesh>().text = "" + GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1;
        textfelder[2].GetComponent<TextMesh>().text = "" + GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2;
        textfelder[3].GetComponent<TextMesh>().text = "" + GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe;

        float low = 0;
        float upper = 0;
        int defSize = 0;
        // Each call nudges every font size by 2 toward a width band for that field. It shrinks
        // when the text is wider than upper and grows when narrower than low with size ≤ defSize,
        // so fitting takes several calls and the size can reach defSize + 2. For field 0, a width
        // of 2.0 exceeds 1.95 and the size drops by 2.
        for (int i = 0; i <= 3; i++)
        {

            if (i == 1 || i == 2)
            {
                low = 2.40f;
                upper = 2.48f;
                defSize = 100;
            }
            else if (i == 0)
            {
                low = 1.88f;
                upper = 1.95f;
                defSize = 86;
            }
            else if (i == 3)
            {
                low = 3.12f;
                upper = 3.2f;
                defSize = 122;
            }

            if (textfelder[i].GetComponent<TextMesh>().GetComponent<Renderer>().bounds.size.x > upper)
               
            { 
                    textfelder[i].GetComponent<TextMesh>().fontSize -= 2;
             }
            else if (textfelder[i].GetComponent<TextMesh>().GetComponent<Renderer>().bounds.size.x < low
                    && textfelder[i].GetComponent<TextMesh>().fontSize <= defSize)
            {
                textfelder[i].GetComponent<TextMesh>().fontSize += 2;
            }
        }
    }

    public void updateAllLevelBox()
    {


        levelfelder[0].GetComponent<TextMesh>().text = LanguageManager.lang.level + " " + GameControl.control.SceneVars[GameControl.control.lastopend].levelAn1;
        levelfelder[1].GetComponent<TextMesh>().text = LanguageManager.lang.level + " " + GameControl.control.SceneVars[GameControl.control.lastopend].levelGSS1;
        levelfelder[2].GetComponent<TextMesh>().text = LanguageManager.lang.level + " " + GameControl.control.SceneVars[GameControl.control.lastopend].levelProd;
        levelfelder[3].GetComponent<TextMesh>().text = LanguageManager.lang.level + " " + GameControl.control.SceneVars[GameControl.control.lastopend].levelAb;
    }


    public void findlowest(int ID, BigNumber d)
    {
            
        // Removing before adding lets a repeated ID overwrite its earlier value; the whole
        // dictionary is passed on each call.
        if (dic.ContainsKey(ID))
        {
            dic.Remove(ID);
        }
        dic.Add(ID, d);
        // The helper is looked up on first use, so an object tagged DynHilfe must exist by then.
        if (dynHelp == null)
        {
            findRef();
        }
        dynHelp.passDic(dic);

       

    }

    void findRef()
    {
        dynHelp = GameObject.FindGameObjectWithTag("DynHilfe").GetComponent<DynamischeHilfe>();
    }

}
