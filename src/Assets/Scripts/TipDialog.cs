/// <summary>
/// A RateDialog subclass with no members of its own.
/// </summary>
public class TipDialog : RateDialog
{
}
