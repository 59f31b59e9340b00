/*
 * Extension helpers that activate, deactivate and test the visibility of objects, plus an in-place
 * random shuffle for lists.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ProjectExtensions
{
    public static void Show(this GameObject go)
    {
        go.SetActive(true);
    }

    public static void Hide(this GameObject go)
    {
        go.SetActive(false);
    }

    public static void Show(this Component c)
    {
        c.gameObject.SetActive(true);
    }

    public static void Hide(this Component c)
    {
        c.gameObject.SetActive(false);
    }

    public static bool IsShowing(this Component c)
    {
        // False whenever a parent is inactive, even if this object itself is active.
        return c.gameObject.activeInHierarchy;
    }

    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            // Fisher-Yates step: the integer Random.Range excludes its maximum, so j runs from 0
            // to i; lists of 0 or 1 items stay unchanged.
            int j = Random.Range(0, i + 1);
            T t = list[i];
            list[i] = list[j];
            list[j] = t;
        }
    }
}
