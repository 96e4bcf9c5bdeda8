using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for the shelves of one silo; the silo is held in a static field, so only one silo is
/// shown at a time. The entries live under Panel / Panel_background / Panel_texture, which holds
/// two inactive templates: Shelf_Prefab (Text_Name, Text_Level, Text_Durchsatz,
/// Text_Durchsatz_Delta, Button_Level with its cost text as child 0) and Level_Prefab
/// (Text_Durchsatz, Button_Cash and Button_SuperCash, each with its cost text as child 0).
/// UpdateMenu copies them once into Shelf_0 to Shelf_4 and Shelf_Buy and wires their buttons.
/// </summary>
public class ShelfMenu : SimpleMenu<ShelfMenu>
{
    private static int silo;

    public void OnExitPressed()
    {
        Hide();
    }

    public override void OnBackPressed()
    {
        Hide();
    }

    public static void SetSiloNumber(int silonumber)
    {
        silo = silonumber;
    }

    public void OnLevelUpPressed(int shelf)
    {
        // checkCostLevel returns -1 at level 400, where buyLevelUp itself would still level up.
        if (GameControl.control.shelfmath.checkCostLevel(silo, shelf) == -1)
        {
            GameControl.control.MessageCustom(LanguageManager.lang.messagebox_level_max, false);
        }
        else if (GameControl.control.shelfmath.buyLevelUp(silo, shelf))
        {
            Bought();
        }
        else
        {
            GameControl.control.MessageNoCash();
        }
    }

    public void OnBuyShelfPressed()
    {
        if (GameControl.control.shelfmath.buyNextShelf(silo))
        {
            Bought();
        }
        else
        {
            GameControl.control.MessageNoCash();
        }
    }

    public void OnBuyShelfSuperCashPressed()
    {
        if (GameControl.control.shelfmath.buyShelfSuperCash(silo))
        {
            Bought();
        }
        else
        {
            GameControl.control.MessageNoSuperCash();
        }
    }

    private static void Bought()
    {
        UpdateMenu();
        UpdateButtons();
        // Sound index 5 plays the upgrade sound.
        Sound.soundCollection.playSound(5);
    }

    private static Transform Entries()
    {
        return Instance.gameObject.transform.Find("Panel").Find("Panel_background").Find("Panel_texture");
    }

    /// <summary>
    /// Open shelves show their entry and the others are hidden; the buy entry shows while fewer
    /// than five shelves are open. Prices are read anew each time, since the tutorial changes the
    /// first shelf's price.
    /// </summary>
    public static void UpdateMenu()
    {
        ShelfMath math = GameControl.control.shelfmath;
        int open = GameControl.control.getCurrentSceneVars().shelfLevelInfo[silo];
        shelf[] names = new ShelfFillMenu().FillShelfList(silo);

        for (int j = 0; j < 5; j++)
        {
            Transform entry = Entries().Find("Shelf_" + j);
            if (entry == null)
            {
                entry = Instantiate(Entries().Find("Shelf_Prefab").gameObject, Entries()).transform;
                entry.gameObject.name = "Shelf_" + j;
                int index = j;
                entry.Find("Button_Level").GetComponent<Button>().onClick.AddListener(() => Instance.OnLevelUpPressed(index));
            }
            entry.gameObject.SetActive(j < open);
            if (j < open)
            {
                // A silo the bakery doesn't have gets no names.
                if (names != null)
                {
                    entry.Find("Text_Name").GetComponent<Text>().text = names[j].text;
                    entry.Find("Text_Name").GetComponent<Text>().color = names[j].colour;
                }
                entry.Find("Text_Level").GetComponent<Text>().text = LanguageManager.lang.level + " " + math.checkLevel(silo, j);
                entry.Find("Text_Durchsatz").GetComponent<Text>().text = "" + math.getShelfDurchsatz(silo, j) + " " + LanguageManager.lang.items;
                entry.Find("Text_Durchsatz_Delta").GetComponent<Text>().text = "" + math.getShelfDurchsatzDelta(silo, j, 1) + " " + LanguageManager.lang.items;
                entry.Find("Button_Level").GetChild(0).GetComponent<Text>().text = "" + math.calcCostLevel(silo, j);
            }
        }

        Transform buy = Entries().Find("Shelf_Buy");
        if (buy == null)
        {
            buy = Instantiate(Entries().Find("Level_Prefab").gameObject, Entries()).transform;
            buy.gameObject.name = "Shelf_Buy";
            buy.Find("Button_Cash").GetComponent<Button>().onClick.AddListener(() => Instance.OnBuyShelfPressed());
            buy.Find("Button_SuperCash").GetComponent<Button>().onClick.AddListener(() => Instance.OnBuyShelfSuperCashPressed());
        }
        buy.gameObject.SetActive(open < 5);
        if (open < 5)
        {
            buy.Find("Button_Cash").GetChild(0).GetComponent<Text>().text = "" + math.calcCostShelf(silo);
            buy.Find("Text_Durchsatz").GetComponent<Text>().text = "" + math.getShelfDelta(silo) + " " + LanguageManager.lang.items;
            buy.Find("Button_SuperCash").GetChild(0).GetComponent<Text>().text = "" + math.calcCostShelfSuperCash(silo);
        }
    }

    /// <summary>
    /// A button is disabled when its price exceeds the funds or the shelf is at its maximum level.
    /// Red cost text shows that it cannot be bought.
    /// </summary>
    public static void UpdateButtons()
    {
        ShelfMath math = GameControl.control.shelfmath;
        int open = GameControl.control.getCurrentSceneVars().shelfLevelInfo[silo];

        for (int j = 0; j < open; j++)
        {
            SetBuyable(Entries().Find("Shelf_" + j).Find("Button_Level"), math.checkCostLevel(silo, j) == 1);
        }
        if (open < 5)
        {
            SetBuyable(Entries().Find("Shelf_Buy").Find("Button_Cash"), math.checkCostShelf(silo));
            SetBuyable(Entries().Find("Shelf_Buy").Find("Button_SuperCash"), math.checkCostShelfSuperCash(silo));
            Entries().Find("Shelf_Buy").Find("Button_SuperCash").GetChild(0).GetComponent<Text>().text = "" + math.calcCostShelfSuperCash(silo);
        }
    }

    private static void SetBuyable(Transform button, bool buyable)
    {
        button.GetComponent<Button>().interactable = buyable;
        button.GetChild(0).GetComponent<Text>().color = buyable ? Color.black : Color.red;
    }
}
