/// <summary>
/// The account-binding tips window; the back key hides it through BackController.hideBindWindow
/// while it is up.
/// </summary>
public class BindingTipsWindow
{
    public static bool isBindShow = false;
}
