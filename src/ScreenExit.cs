/*
 * Loads a scene by name after a delay, using a coroutine on a ScreenExit object that is created on
 * first use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenExit : MonoBehaviour
{
    private static ScreenExit inst;

    public static ScreenExit Inst
    {
        get
        {
            if (inst == null)
                inst = new GameObject("ScreenExit").AddComponent<ScreenExit>();
            return inst;
        }
    }

    public void LoadScene(string scene, float delay)
    {
        StartCoroutine(Load(scene, delay));
    }

    private IEnumerator Load(string scene, float delay)
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 holds the load back.
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(scene);
    }
}
