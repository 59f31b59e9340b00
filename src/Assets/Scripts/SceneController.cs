/*
 * Loads a scene by its build index through Unity's SceneManager.
 */
using UnityEngine.SceneManagement;

public static class SceneController
{
    public static void LoadScene(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
    }
}
