/*
 * Holds the cosmetic assets and lobby editing state on an object that DontDestroyOnLoad keeps
 * alive across scene loads. isImpostor and hatIndex pass straight through to GameState, and
 * hatIndex uses editPlayer to choose which player entry it reads or writes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SharedData : MonoBehaviour
{
    public static SharedData instance;

    public List<Hat> hats;
    public List<Material> materials;
    public Sprite[] chatAvatars;
    public AudioClip buttonClip;
    public const int HARDCORE = 2;
    public const string ISHARDCORE = "ISHARDCORE", CURRENT_MISSION_INDEX = "CURRENT_MISSION_INDEX";
    public static bool isHardcore;
    [HideInInspector]
    public int editPlayer, editTab;
    [HideInInspector]
    public bool hasMultiPlayer, showPreview = true;

    public bool isImpostor
    {
        get { return GameState.impostorMode; }
        set { GameState.impostorMode = value; }
    }

    /// <summary>
    /// editPlayer must be a valid index into GameState.playerDatas before this property is used.
    /// </summary>
    public int hatIndex
    {
        get { return GameState.playerDatas[editPlayer].hatIndex; }
        set { GameState.playerDatas[editPlayer].hatIndex = value; }
    }

    public static void WatchRewardVideo(string placement)
    {
        AdmobController.instance.ShowRewardedAd();
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
