/*
 * Holds one character's appearance ids, color, movement lock and status, observation queue and
 * role flags for a match. Static twelve-entry tables hold look presets, and the color lists are
 * rebuilt from the Colors enum on each read. IsImpostor and IsAlive read and write the PlayerData
 * instance, so those values live there; IsDead is a separate flag that does not follow IsAlive.
 * CallBack freezes the character, and VentIn moves it into a vent's player list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CPlayer : MonoBehaviour
{
    public enum Role { None, Impostor }
    public enum Colors { Red, Blue, Green, Pink, Orange, Yellow, Black, White, Purple, Brown, Cyan, Lime }
    public enum Behavior { Normal, RandomAccusing, RandomNoSee, RunAndStand, RunRandomAndStand, StandAndStand, RunAndRun, StandAndRun }

    /// <summary>
    /// Each preset table has twelve entries, as many as Colors has values.
    /// </summary>
    public static int[] hats = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
    public static int[] bottoms = { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2 };
    public static int[] skins = { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };
    public static int[] sizes = { 0, 1, 0, 1, 0, 1, 0, 1, 0, 1, 0, 1 };
    public static int[] eyes = { 0, 1, 2, 1, 0, 2, 1, 0, 2, 0, 1, 2 };
    public static float spriteScale = 1f;
    /// <summary>
    /// A new list in enum order on each read, so callers may change it freely.
    /// </summary>
    public static List<Colors> colors { get { return Enum.GetValues(typeof(Colors)).Cast<Colors>().ToList(); } }
    /// <summary>
    /// Every color except White, so eleven entries.
    /// </summary>
    public static List<Colors> personalityColors { get { return colors.FindAll(x => x != Colors.White); } }

    public string colorId;
    public int hatId, bottomId, skinId, sizeId, eyeId;
    public string areaName;
    public bool isLockMove;
    [HideInInspector] public CPlayer withBody;
    [HideInInspector] public CharacterStatus moveStatus;
    public PlayerData playerData { get; } = new PlayerData();
    public Queue<ObserveData> observeDataQueue { get; } = new Queue<ObserveData>();
    public Transform Chatting { get; set; }
    public Vector3 MoveTarget { get; set; }
    public bool IsDead { get; set; }

    /// <summary>
    /// Parses colorId by enum name, so "Red" gives Red; a numeric string such as "2" gives Green,
    /// and an unknown name throws ArgumentException.
    /// </summary>
    public Colors color { get { return (Colors)Enum.Parse(typeof(Colors), colorId); } }
    public bool IsImpostor { get { return playerData.isImposter; } set { playerData.isImposter = value; } }
    /// <summary>
    /// True while playerData.isDead is false; setting it stores the inverse.
    /// </summary>
    public bool IsAlive { get { return !playerData.isDead; } set { playerData.isDead = !value; } }
    public Role role { get { return IsImpostor ? Role.Impostor : Role.None; } }
    public bool NoHat { get { return hatId == 0; } }
    /// <summary>
    /// Looked up with GetComponent on every access; CallBack needs a PlayerAnimation on the same
    /// object.
    /// </summary>
    public PlayerAnimation animator { get { return GetComponent<PlayerAnimation>(); } }

    protected virtual void Start()
    {
    }

    public void AddID()
    {
        AGameController.instance.activePlayers.Add(this);
    }

    public void AddObservation(ObserveData data)
    {
        observeDataQueue.Enqueue(data);
    }

    public void CallBack()
    {
        isLockMove = true;
        animator.SetState(Constant.State.Idle);
    }

    /// <summary>
    /// Snaps onto the vent's position and joins its player list, from which ForceVent can later
    /// move it.
    /// </summary>
    public virtual void VentIn(Vent vent)
    {
        transform.position = vent.transform.position;
        vent.players.Add(this);
    }
}
