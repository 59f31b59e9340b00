using UnityEngine.SceneManagement;

static partial class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.Register("BrainTest_MainMenu", BrainTestMainMenu);
    }
}
