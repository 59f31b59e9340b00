/// <summary>
/// Two values, Meet and Find, with no behaviour attached.
/// </summary>
public enum ObserveType
{
    Meet,
    Find
}
