/*
 * Runs actions after a delay or on a repeating period using coroutines. CallDelay runs on a Timer
 * object created on first use, while Schedule runs on the caller's component.
 */
using System;
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public enum TimeUnit { UPDATE }

    public class Task
    {
        public Action Action { get; set; }
        public float Period { get; set; }
        public int Repeats { get; set; }
        public TimeUnit TimeUnit { get; set; }
    }

    private static Timer instance;

    public static void CallDelay(Action action, float delay)
    {
        if (instance == null)
            instance = new GameObject("Timer").AddComponent<Timer>();
        instance.StartCoroutine(Run(action, delay, 1));
    }

    public static void Schedule(MonoBehaviour owner, Task task)
    {
        // The coroutine belongs to owner, so it stops if owner is destroyed or deactivated.
        owner.StartCoroutine(Run(task.Action, task.Period, task.Repeats));
    }

    private static IEnumerator Run(Action action, float period, int repeats)
    {
        // Each repeat waits one period and then acts: with Repeats 3 and Period 2 it acts at 2, 4
        // and 6 seconds; with Repeats 0 or less it never acts.
        for (int i = 0; i < repeats; i++)
        {
            yield return new WaitForSeconds(period);
            action();
        }
    }
}
