/// <summary>
/// Holds the key name linearLevelTotal as a compile-time string constant.
/// </summary>
public static class CONST_DEFINE
{
    public const string linearLevelTotalStr = "linearLevelTotal";
}
