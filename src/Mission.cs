/*
 * Mission component with an index and a get-only task, created once per instance, that names a
 * player.
 */
using System;
using UnityEngine;

public class Mission : MonoBehaviour
{
    public int index;
    public MissionTask missionTask { get; } = new MissionTask();
}

[Serializable]
public class MissionTask
{
    public Player player;
}
