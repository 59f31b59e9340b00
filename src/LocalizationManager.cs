/// <summary>
/// Returns each lookup key unchanged as its localized text.
/// </summary>
public class LocalizationManager
{
    public static LocalizationManager instance = new LocalizationManager();

    public string GetLocalizedValue(string key)
    {
        return key;
    }
}
