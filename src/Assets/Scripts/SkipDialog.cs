/// <summary>
/// A RateDialog subclass with no members of its own, giving the skip dialog a distinct type.
/// </summary>
public class SkipDialog : RateDialog
{
}
