// Stands in for the outside remote-config service: every flag is off.
public static class GameManager
{
    public static bool GetBool(string key)
    {
        return false;
    }
}
