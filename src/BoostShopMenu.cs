/*
 * Super-cash shop with six items: three instant cash packs scaled from total idle cash, two timed
 * idle boosts, and a raise of the away bonus factor. UpdateMenu first caches the row transforms,
 * then recomputes the pack values and texts and enables each buy button the player can afford.
 * OnButtonClick spends super cash for the chosen row, applies its effect, then refreshes the
 * buttons and the factor texts. The static arrays are shared by these steps and indexed by row, 0
 * to 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System;

public class BoostShopMenu : SimpleMenu<BoostShopMenu>
{
    private static BigNumber idleCash = new BigNumber();
    /// <summary>
    /// Replaced from total idle cash each time UpdateMenu runs.
    /// </summary>
    private static BigNumber[] instantCash = new BigNumber[3] { new BigNumber(1,0), new BigNumber(2, 0), new BigNumber(3, 0) };
    /// <summary>
    /// Row transforms under the panel, where row i is panel child i + 1. money holds each row's
    /// price area and buttons holds its buy button.
    /// </summary>
    private static Transform[] money = new Transform[6];
    private static Transform[] buttons = new Transform[6];

    /// <summary>
    /// Super-cash price per row, in the same order as buttons and as OnButtonClick's item index.
    /// </summary>
    private static int[] updateCost = { 10, 100, 1000, 100, 300, 500 };

    private static int superCash;

    

    public void OnExitPressed()
    {
        SimpleMenu<BoostShopMenu>.Hide();
    }

    public override void OnBackPressed()
    {
        SimpleMenu<BoostShopMenu>.Hide();
    }

    public static void Toggle()
    {
        BoostShopMenu.OpenClose();
        UpdateMenu();
    }

    private static void UpdateMenu()
    {
        // Must run first, because every later step writes through the cached money and buttons
        // transforms.
        GetGameObjects();
        GetIdleCash();
        UpdateInstantTexts();
        UpdateVideoText();
        UpdateButtons();
    }

    private static void GetGameObjects()
    {
        for(int i = 0; i < 3; i++)
        {
            money[i] = Instance.gameObject.transform.GetChild(0).GetChild(i + 1).GetChild(2);
        }
        // The sixth row holds the away-factor texts used by UpdateVideoText.
        money[5] = Instance.gameObject.transform.GetChild(0).GetChild(6).GetChild(2);

        for (int i = 0; i < 6; i++)
        {
            buttons[i] = Instance.gameObject.transform.GetChild(0).GetChild(i + 1).GetChild(3);
        }
    }

    private static void GetIdleCash()
    {
        idleCash = GameControl.control.getIdleCash();
        // For example, total idle cash 2 gives packs of 42, 9916 and 1549040.
        instantCash[0] = 21 * GameControl.control.getTotalIdleCash();
        instantCash[1] = 4958 * GameControl.control.getTotalIdleCash();
        instantCash[2] = 774520 * GameControl.control.getTotalIdleCash();
    }

    private static void UpdateInstantTexts()
    {
        for (int i = 0; i < 3; i++)
        {
            money[i].GetChild(1).GetComponent<Text>().text = instantCash[i].ToString();
        }
    }

    private static void UpdateVideoText()
    {
        money[5].GetChild(1).GetComponent<Text>().text = GameControl.control.getAwayBonusFactor() + "x";
        // The numeric sum is formed before "x" is appended, so a factor of 1.5 shows "1.6x".
        money[5].GetChild(3).GetComponent<Text>().text = GameControl.control.getAwayBonusFactor() + 0.1f + "x";
    }

    private static void UpdateButtons()
    {
        // Super cash is rounded to a whole number so it can be compared with the integer prices.
        superCash = Mathf.RoundToInt(GameControl.control.getSuperCash());
        for (int i = 0; i < 6; i++)
        {
            // A row is enabled when its price is at most the balance; for example, a balance of
            // 150 enables only the 10-cost row and the two 100-cost rows.
            if (updateCost[i] > superCash)
            {
                buttons[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                buttons[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    public void CheckMoney()
    {
      
    }

    /// <summary>
    /// The argument is the button's index in updateCost, so items with the same price are still
    /// told apart.
    /// </summary>
    public void OnButtonClick(int item)
    {
        int cost = updateCost[item];
        if (item == 0)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.incVermoegen(instantCash[0]);
            GameControl.control.MessageCashGained(instantCash[0]);
            AnalyticsEvent.Custom("BoostShopMenu_" + cost);
            Debug.Log("BoostShopMenu_" + cost);
        }
        else if (item == 1)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.incVermoegen(instantCash[1]);
            GameControl.control.MessageCashGained(instantCash[1]);
            AnalyticsEvent.Custom("BoostShopMenu_" + cost);
            Debug.Log("BoostShopMenu_" + cost);
        }
        else if (item == 2)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.incVermoegen(instantCash[2]);
            GameControl.control.MessageCashGained(instantCash[2]);
            AnalyticsEvent.Custom("BoostShopMenu_" + cost);
            Debug.Log("BoostShopMenu_" + cost);
        }
        else if (item == 3)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.startIdleBoost(2,new TimeSpan(4,0,0));
        }
        else if (item == 4)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.startIdleBoost(4, new TimeSpan(8, 0, 0));
        }
        else if (item == 5)
        {
            GameControl.control.decSuperCash(cost);
            GameControl.control.incAwayBonusFaktor();
        }
        else if (cost > GameControl.control.getSuperCash())
        {
            GameControl.control.MessageNoSuperCash();
            Debug.Log("NoSuperCash");
        }

        // Refreshed after every purchase, since super cash and the away factor may have changed.
        UpdateButtons();
        UpdateVideoText();
    }
}
