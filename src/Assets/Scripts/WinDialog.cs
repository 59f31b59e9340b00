/// <summary>
/// A RateDialog whose OnShow hook calls Show.
/// </summary>
public class WinDialog : RateDialog
{
    public void OnShow()
    {
        Show();
    }
}
