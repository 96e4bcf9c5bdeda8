/*
 * Main menu whose buttons open the shop or load scene index 0, and whose back action quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : SimpleMenu<MainMenu> 
{
    #region Events

    public void OnShopPressed()
    {
        ShopMenu.Show();
    }

    public void OnBakeryPressed()
    {
        SceneManager.LoadScene(0); 
    }

    #endregion Events

    public override void OnBackPressed()
    {
        Application.Quit();
    }
}
