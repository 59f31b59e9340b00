/// <summary>
/// Holds the one body being dragged in a shared static field; Clear sets it to null.
/// </summary>
public static class DraggingDeadBody
{
    public static DeadBody body;

    public static void Clear()
    {
        body = null;
    }
}
