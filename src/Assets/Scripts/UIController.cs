using UnityEngine;
using UnityEngine.SceneManagement;

public static class UIController
{
    public static void OpenScene(string scene, bool leaving = false)
    {
        SceneManager.LoadScene(scene);
    }

    public static void OpedDialog(string dialog)
    {
        var canvas = GameObject.Find("Canvas");
        var found = canvas != null ? canvas.transform.Find(dialog) : null;
        if (found != null)
            found.gameObject.SetActive(true);
    }
}
