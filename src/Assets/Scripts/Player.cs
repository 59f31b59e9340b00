/*
 * Drives the human player's character from an on-screen analog stick and exposes it through a
 * static instance set in Awake. Start reads the speed from the first GameState player entry and
 * subscribes to the stick's move events. FixedUpdate moves the Rigidbody2D by direction times
 * speed times the fixed timestep unless movement is locked, and stops the walking sound whenever
 * input is near zero. Any stick movement also removes the player from every Vent's player list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : CPlayer
{
    public Rigidbody2D rb;
    public float speed = 2f;
    public AudioClip walkClip;
    public AudioClip killClip;
    public Transform lightOverlay;

    public static Player instance;

    bool moving;
    AnalogStick joystick;
    /// <summary>
    /// Each read searches the scene for the object named "Missions" and builds a new list, inactive
    /// children included.
    /// </summary>
    public List<Mission> missions
    {
        get
        {
            return new List<Mission>(GameObject.Find("Missions").GetComponentsInChildren<Mission>(true));
        }
    }
    public bool DidVote { get; set; }
    public bool missionSkipped { get; set; }

    private void Awake()
    {
        instance = this;
    }

    protected override void Start()
    {
        speed = GameState.playerDatas[0].PlayerSpeed;
        joystick = FindObjectOfType<AnalogStick>();
        joystick.onMoving += OnAnalogStickMoving;
        joystick.onEndMoving += OnAnalogStickEndMoving;
    }

    private void OnAnalogStickMoving()
    {
        foreach (var v in FindObjectsOfType<Vent>())
            v.players.Remove(this);
        // The flag makes the walk clip start once per movement instead of on every stick event.
        if (!moving)
        {
            moving = true;
            AudioController.Play(walkClip, true);
        }
    }

    private void OnAnalogStickEndMoving()
    {
        moving = false;
    }

    private void FixedUpdate()
    {
        if (!isLockMove)
        {
            Vector2 move = joystick.direction;
            rb.MovePosition(rb.position + move * speed * Time.fixedDeltaTime);
            animator.Animate(move);
        }

        Vector2 dir = isLockMove ? Vector2.zero : (Vector2)joystick.direction;
        // A squared length below 0.01 means a stick deflection under 0.1; a locked player counts
        // as zero, so the walk sound also stops while locked.
        if (dir.sqrMagnitude < 0.01f)
        {
            moving = false;
            AudioController.Stop(walkClip);
        }
    }

    private void OnFinished()
    {
        UIController.OpedDialog("MainDialog");
    }


    private void OnFinished2()
    {
        animator.SetState(Constant.State.Idle);
    }

    public override void VentIn(Vent vent)
    {
        base.VentIn(vent);
        lightOverlay.gameObject.SetActive(false);
    }

    public void PlayKillSound()
    {
        AudioController.Play(killClip);
    }

    public void MissionHide()
    {
        foreach (var m in missions)
            m.gameObject.SetActive(false);
    }

    public void SetAnimationState(PlayerAnimation.State state)
    {
        animator.SetState(state);
    }
}
