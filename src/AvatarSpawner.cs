/*
 * Attaches empty marks named after a bottom id to target transforms and later moves every mark
 * with that id onto another transform. One spawner, created on first Init, holds the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarSpawner : MonoBehaviour
{
    public static AvatarSpawner Instance;
    public List<GameObject> anims = new List<GameObject>();

    public static void Init()
    {
        if (Instance == null)
            Instance = new GameObject("AvatarSpawner").AddComponent<AvatarSpawner>();
        // Only forgets the marks; the objects themselves stay in the scene.
        Instance.anims.Clear();
    }

    public void ShowMarksOnVictim(int bottomId, Transform target)
    {
        var mark = new GameObject("Mark" + bottomId);
        mark.transform.parent = target;
        mark.transform.localPosition = Vector3.zero;
        anims.Add(mark);
    }

    public void moveMarksOnPlayer(int bottomId, Transform target)
    {
        // Drops marks that were destroyed, which Unity's null check reports as null, so reading
        // mark.name below does not throw.
        anims.RemoveAll(x => x == null);
        foreach (var mark in anims)
        {
            // Matching is by name, so every "Mark2" moves when bottomId is 2.
            if (mark.name == "Mark" + bottomId)
            {
                mark.transform.parent = target;
                mark.transform.localPosition = Vector3.zero;
            }
        }
    }
}
