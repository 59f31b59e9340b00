/*
 * Loads scenes by name and shows a dialog by activating the Canvas object's child with that name;
 * a missing Canvas or child throws.
 */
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
        GameObject.Find("Canvas").transform.Find(dialog).gameObject.SetActive(true);
    }
}
