/// <summary>
/// Shop dialog. The purchase itself is answered by the store through IAP's handlers.
/// </summary>
public class ShopMenu : SimpleMenu<ShopMenu>
{
    public void OnExitPressed()
    {
        Hide();
    }

    public override void OnBackPressed()
    {
        Hide();
    }
}
