/*
 * Registers six scene names with SceneManager, each paired with a matching member of this class;
 * dotted names such as Level43.1 pair with underscored members, since identifiers cannot hold
 * dots.
 */
using UnityEngine.SceneManagement;

static partial class Scenes
{
    public static void RegisterAll()
    {
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("LobbyScene", LobbyScene);
        SceneManager.Register("GameScene", GameScene);
        SceneManager.Register("BrainTest_MainMenu", BrainTestMainMenu);
        SceneManager.Register("Level43.1", Level43_1);
        SceneManager.Register("Level48.1", Level48_1);
    }
}
