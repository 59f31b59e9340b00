/*
 * Runs an AI player that wanders between tasks and vents, heads to the emergency button on a
 * timer, reacts to nearby dead bodies and votes in meetings. The A* Seeker supplies a path, and
 * DOTween walks it one waypoint at a time, re-pathing when a later segment crosses layer 8
 * colliders. Invoke timers move it along: 15 seconds after its first path it goes to the emergency
 * button, and 35 seconds after that first path it checks for a body. Finding a body locks
 * movement, turns the living AI to one side and, after short delays, records who met or found the
 * victim in observation queues and meetHistory.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using DG.Tweening;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class Player_AI : CPlayer
{
    public Seeker seeker;

    [HideInInspector]
    public Transform limitTop;
    [HideInInspector]
    public Transform limitBottom;
    [HideInInspector]
    public Transform limitRight;
    [HideInInspector]
    public Transform limitLeft;
    [HideInInspector]
    public bool goingToEmergency;

    /// <summary>
    /// Set once the matching Invoke timer has been scheduled, which keeps later path results from
    /// scheduling it again.
    /// </summary>
    private bool completeFreeMove;
    private bool completeGoingToEmergency;
    /// <summary>
    /// Start sets both for imposters; the public Enable and Disable methods toggle them afterwards.
    /// </summary>
    private bool disableFindBody;
    private bool disableRecordMeeting;

    private CPlayer targetVictim;

    [HideInInspector]
    public Transform lightOverlay;
    [HideInInspector]
    public Component task;
    private Component[] tasks;
    private Vent[] vents;
    private List<CPlayer> allPlayers;
    private bool hideLookout, targetEmergency;
    private PlayerStatus status;
    private Queue<MeetData> meetHistory = new Queue<MeetData>();
    public CPlayer player { get { return this; } }
    /// <summary>
    /// Index in the controller's activePlayers, recomputed on each read; -1 when this AI is not in
    /// that list.
    /// </summary>
    public int code { get { return AGameController.instance.activePlayers.IndexOf(this); } }
    public float AIDistance { get { return Vector3.Distance(transform.position, Player.instance.transform.position); } }
    public CPlayer.Behavior behavior { get; set; }
    public List<int> factors { get; } = new List<int>();
    public List<string> neighborRooms { get; } = new List<string>();
    public Suspicions ReportedSuspicious { get; } = new Suspicions();
    public Dictionary<QuestionLine, AnswerReaction> AnswerReactionDictionary { get; } = new Dictionary<QuestionLine, AnswerReaction>();
    /// <summary>
    /// -1 means this AI has not voted since the last Report; Vote sets it to 0 and Report puts it
    /// back to -1.
    /// </summary>
    public float speedUp { get; set; } = -1;

    public class Suspicions : Dictionary<CPlayer, SusData>
    {
        /// <summary>
        /// Overwrites instead of throwing on a duplicate key, so a later report on the same player
        /// replaces the earlier one.
        /// </summary>
        public new void Add(CPlayer player, SusData data)
        {
            this[player] = data;
        }
    }

    /// <summary>
    /// Fills the task and vent arrays that FreeMove picks from, so it has to run before FreeMove
    /// whenever task is still null.
    /// </summary>
    public void Initialize()
    {
        tasks = FindObjectsOfType<TaskTrigger>();
        vents = FindObjectsOfType<Vent>();
        foreach (var area in AGameController.instance.areaColliders)
            neighborRooms.Add(area.name);
        foreach (var ql in QuestionLine.All)
            AnswerReactionDictionary[ql] = new AnswerReaction(PlayerManager.instance.AnswerQuestion(ql.question, colorId));
    }

    public void Died()
    {
        enabled = false;
        isLockMove = true;
        playerData.isDead = true;
        playerData.killer = Player.instance;
        var body = gameObject.AddComponent<DeadBody>();
        body.victim = this;
        body.killer = Player.instance;
    }

    /// <summary>
    /// Killing the transform's tweens stops the current walking step before the callback runs.
    /// </summary>
    public void DarkMode(Action onComplete = null)
    {
        DOTween.Kill(transform);
        if (onComplete != null)
            onComplete();
    }

    public void Report(CharacterStatus status, Player_AI body)
    {
        DOTween.Kill(transform);
        isLockMove = true;
        moveStatus = status;
        speedUp = -1;
        // Only a living AI schedules its vote, at a random point 5 to 15 seconds later.
        if (player.IsAlive)
            Invoke(nameof(Vote), Random.Range(5f, 15f));
    }

    public void ProceedVote(float delay)
    {
        Invoke(nameof(Vote), delay);
    }

    private void Vote()
    {
        // The speedUp guard lets Vote act at most once per Report.
        if (speedUp != -1 || !player.IsAlive)
            return;
        speedUp = 0;
        // Picks the living suspect, other than itself, with the highest type value; when none
        // match, FirstOrDefault yields a pair whose Key is null.
        var suspect = ReportedSuspicious.Where(x => x.Key != null && x.Key != player && x.Key.IsAlive).OrderByDescending(x => x.Value.type).FirstOrDefault().Key;
        // With no suspect, the AI names itself with a weight of 0.
        AGameController.instance.UpdateVoteResult(suspect ?? player, suspect != null ? 1 : 0, 0f);
    }

    public void ContinueWalk()
    {
        isLockMove = false;
        if (player.IsAlive)
            FreeMove();
    }

    public bool HearTheMessage(CPlayer sender, string message)
    {
        // True only when another player sent a message that exactly matches one of the known
        // question texts.
        return sender != player && AnswerReactionDictionary.Keys.Any(x => x.question == message);
    }

    /// <summary>
    /// Has to run as a coroutine; it waits 0.5 to 2 seconds and then posts the answer as this AI.
    /// </summary>
    public IEnumerator AnswerDelay(string answer, GameObject target)
    {
        yield return new WaitForSeconds(Random.Range(0.5f, 2f));
        AGameController.instance.SendChatMessage(this, answer);
    }

    private void SetStatus(PlayerStatus status)
    {
        this.status = status;
    }

    protected override void Start()
    {
        // Snapshot of every Player_AI at start, this one included; the human Player is not a
        // Player_AI, so it is left out.
        allPlayers = new List<CPlayer>(FindObjectsOfType<Player_AI>());

        if (playerData.isImposter)
        {
            disableFindBody = true;
            disableRecordMeeting = true;
        }

        AGameController gc = FindObjectOfType<AGameController>();
        // In a scene without an AGameController the limits stay unset and the AI never starts
        // wandering.
        if (gc == null) return;
        limitLeft = gc.limitLeft;
        limitRight = gc.limitRight;
        limitTop = gc.limitTop;
        limitBottom = gc.limitBottom;

        FreeMove();
    }

    /// <summary>
    /// Picks a random point inside the limit transforms; if that point is closer to the task than
    /// the AI currently is, the AI heads for the task instead. An AI 10 units from its task whose
    /// random point lies 4 units from it walks to the task position.
    /// </summary>
    public void FreeMove()
    {
        float x = Random.Range(limitLeft.position.x, limitRight.position.x);
        float y = Random.Range(limitBottom.position.y, limitTop.position.y);
        Vector3 target = new Vector3(x, y);

        if (task == null)
        {
            // With no task set, there is an 80% chance of choosing a random task trigger and a 20%
            // chance of choosing a random vent.
            if (Random.value < 0.8f)
            {
                task = tasks[UnityEngine.Random.Range(0, tasks.Length)];
            }
            else
            {
                task = vents[UnityEngine.Random.Range(0, vents.Length)];
            }
        }

        Vector3 taskPos = task.transform.position;
        float distanceToTask = Vector3.Distance(taskPos, transform.position);
        float targetDistanceToTask = Vector3.Distance(taskPos, target);
        if (targetDistanceToTask < distanceToTask)
            target = taskPos;

        seeker.StartPath(transform.position, target, OnFindPathComplete);
        animator.SetState(Constant.State.Walk);
    }

    public void GotoEmergency()
    {
        Vector3 target = BaseController.emergencyButton.transform.position;

        seeker.StartPath(transform.position, target, OnFindPathComplete);
        animator.SetState(Constant.State.Walk);
        goingToEmergency = true;
    }

    #region move
    private void OnFinished()
    {
        if (!completeFreeMove || !completeGoingToEmergency)
        {
            FreeMove();
        }
    }


    private void OnFindPathComplete(Path p)
    {
        // Both timers are scheduled before the empty-path check, so even a path with no waypoints
        // starts them.
        if (!completeFreeMove)
        {
            Invoke(nameof(CompleteFreeMove), 15f);
            completeFreeMove = true;
        }

        if (!completeGoingToEmergency)
        {
            Invoke(nameof(CompleteGoingToEmergency), 35f);
            completeGoingToEmergency = true;
        }

        if (p.vectorPath.Count <= 0)
        {
            return;
        }

        Vector3 position = transform.position;
        // Walks toward the first waypoint more than 0.5 units away, at 0.4 seconds per unit; a
        // waypoint 2 units away takes 0.8 seconds. If every waypoint is within 0.5 units, the AI
        // does not move.
        for (int i = 0; i < p.vectorPath.Count; i++)
        {
            if (Vector3.Distance(position, p.vectorPath[i]) <= 0.5f)
                continue;

            float dis = Vector3.Distance(position, p.vectorPath[i]);
            float duration = 0.4f * dis;
            Vector3 dir = p.vectorPath[i] - position;
            animator.Animate(dir);
            // The completion callback needs its own copy, because a for loop shares one i across
            // iterations.
            int index = i;
            transform.DOMove(p.vectorPath[i], duration).SetEase(Ease.Linear)
                .OnComplete(() => OnCompleteStep(p, index));

            break;
        }
    }
    #endregion

    #region FSM
    private void CompleteFreeMove()
    {
        goingToEmergency = true;
        GotoEmergency();
        completeFreeMove = true;
        targetEmergency = true;
    }

    private void CompleteGoingToEmergency()
    {
        MeetBody();
    }
    #endregion

    #region body

    /// <summary>
    /// Only the single collider returned by the zero-length CircleCast of radius 1.5 is checked,
    /// and only a dead victim nobody has met yet counts.
    /// </summary>
    public void MeetBody()
    {
        if (!disableFindBody && DeadBody.current != null)
        {
            RaycastHit2D hit = Physics2D.CircleCast((Vector2)transform.position, 1.5f, Vector2.zero);
            if (hit.collider != null)
            {
                Player_AI victim = hit.collider.GetComponent<Player_AI>();
                if (victim != null && victim.playerData.isDead && !victim.playerData.isMeetDead)
                {
                    bool deadBodyIsMovingDown = false;
                    if (playerData.isImposter)
                    {
                        // An imposter has an 80% chance of taking over the killer role for a
                        // victim who is not an imposter.
                        if (Random.value < 0.8f && !victim.playerData.isImposter)
                        {
                            SetStatus(PlayerStatus.Dead);
                            DeadBody db = DeadBody.current;
                            db.SwitchKiller(this);
                            Vector3 dir = db.transform.position - transform.position;
                            // True when the body lies below and more sideways than down: an offset
                            // of (3, -1) gives true, and (1, -3) gives false.
                            deadBodyIsMovingDown = (dir.y < 0 && Mathf.Abs(dir.y) < Mathf.Abs(dir.x));
                        }
                    }

                    bool killerIsMovingDown = false;
                    Vector3 killerDir = DeadBody.current.killer.transform.position - transform.position;
                    killerIsMovingDown = (killerDir.y < 0 && Mathf.Abs(killerDir.y) < Mathf.Abs(killerDir.x));

                    goingToEmergency = false;
                    isLockMove = true;
                    animator.SetState(Constant.State.Idle);

                    animator.Animate(deadBodyIsMovingDown ? Vector3.right : Vector3.left);
                    animator.SetSpeed(0.5f);

                    // Each living AI from the Start snapshot turns left if the killer is below and
                    // mostly sideways, otherwise right, and goes idle.
                    for (int i = 0; i < allPlayers.Count; i++)
                    {
                        if (allPlayers[i].playerData.isDead)
                            continue;

                        if (killerIsMovingDown)
                        {
                            allPlayers[i].animator.Animate(Vector3.left);
                        }
                        else
                        {
                            allPlayers[i].animator.Animate(Vector3.right);
                        }

                        allPlayers[i].animator.SetState(Constant.State.Idle);
                    }

                    MeetVictim();
                }
            }
        }
    }

    private void MeetVictim()
    {
        // CallBack runs half a second later and starts the wider FindVictim search.
        Invoke(nameof(CallBack), 0.5f);
    }

    /// <summary>
    /// Same check as MeetBody with a 3 unit radius; it then schedules RecordMeeting instead of
    /// calling MeetVictim.
    /// </summary>
    private void FindVictim()
    {
        RaycastHit2D hit = Physics2D.CircleCast((Vector2)transform.position, 3f, Vector2.zero);
        if (hit.collider != null)
        {
            Player_AI victim = hit.collider.GetComponent<Player_AI>();
            if (victim != null && victim.playerData.isDead && !victim.playerData.isMeetDead)
            {
                bool deadBodyIsMovingDown = false;
                if (playerData.isImposter)
                {
                    Debug.Log("XXX call back: " + playerData.playerIndex);
                    if (Random.value < 0.8f && !victim.playerData.isImposter)
                    {
                        SetStatus(PlayerStatus.Dead);
                        DeadBody db = DeadBody.current;
                        // When no current body exists on the imposter path, scene 0 is loaded
                        // instead of continuing.
                        if (db == null)
                        {
                            SceneController.LoadScene(0);
                            return;
                        }

                        db.SwitchKiller(this);
                        Vector3 dir = db.transform.position - transform.position;
                        deadBodyIsMovingDown = (dir.y < 0 && Mathf.Abs(dir.y) < Mathf.Abs(dir.x));
                    }

                    // Every imposter that reaches a victim clears DraggingDeadBody, whether or not
                    // the 80% roll succeeded.
                    DraggingDeadBody.Clear();
                }

                bool killerIsMovingDown = false;
                Vector3 killerDir = victim.playerData.killer.transform.position - transform.position;
                killerIsMovingDown = (killerDir.y < 0 && Mathf.Abs(killerDir.y) < Mathf.Abs(killerDir.x));

                goingToEmergency = false;
                isLockMove = true;
                // Marks the emergency timer as handled so a later path result does not schedule it
                // again.
                completeGoingToEmergency = true;
                animator.SetState(Constant.State.Idle);

                animator.Animate(deadBodyIsMovingDown ? Vector3.right : Vector3.left);
                animator.SetSpeed(0.5f);

                for (int i = 0; i < allPlayers.Count; i++)
                {
                    if (allPlayers[i].playerData.isDead)
                        continue;

                    if (killerIsMovingDown)
                    {
                        allPlayers[i].animator.Animate(Vector3.left);
                    }
                    else
                    {
                        allPlayers[i].animator.Animate(Vector3.right);
                    }

                    allPlayers[i].animator.SetState(Constant.State.Idle);
                }

                victim.animator.Animate(Vector3.forward);

                // Imposters have this flag set from Start and so never record the meeting.
                if (disableRecordMeeting)
                    return;

                Invoke(nameof(RecordMeeting), 1f);
            }
        }
    }

    /// <summary>
    /// Reads the victim from DeadBody.current, so a body must still be current when this runs one
    /// second after FindVictim.
    /// </summary>
    private void RecordMeeting()
    {
        // Check if I killed someone, then show observation.
        Player_AI victim = DeadBody.current.victim as Player_AI;
        if (this == victim.playerData.killer)
        {
            ObserveData data = new ObserveData();
            data.who = this;
            data.type = (int)ObserveType.Meet;
            data.time = GameController.PassedTime;
            victim.AddObservation(data);
        }

        // Add observation.
        foreach (var player in allPlayers)
        {
            if (player.playerData.isDead)
                continue;

            ObserveData data = new ObserveData();
            data.who = player;
            // The killer is logged as Meet and every other living AI as Find, each stamped with
            // the same elapsed game time.
            data.type = victim.playerData.killer == player ? (int)ObserveType.Meet : (int)ObserveType.Find;
            data.time = GameController.PassedTime;

            player.AddObservation(data);
            meetHistory.Enqueue(data);
        }

        // Once marked met, the body is ignored by later MeetBody and FindVictim checks.
        DeadBody.current.victim.playerData.isMeetDead = true;
        targetVictim = null;
    }

    public void Runaway()
    {
        if (BaseController.emergencyButton != null)
        {
            // Dead players are sorted nearest first, and a path is requested to the closest one.
            var victims = allPlayers.FindAll(x => x.playerData.isDead).OrderBy(x => Vector3.Distance(transform.position, x.transform.position));
            if (victims.Count() > 0)
            {
                seeker.StartPath(transform.position, victims.First().transform.position, OnFindRunawayPathComplete);
            }
        }
    }

    private void OnFindRunawayPathComplete(Path p)
    {
        float distance = GetPathDistance(p);
        // The AI only reacts when the body is no more than 1.5 path units away.
        if (distance > 1.5f)
            return;

        Vector3 vpath = p.vectorPath[p.vectorPath.Count - 1] - p.vectorPath[0];
        Vector3 target;
        // Steps 3 units from the path start along the dominant axis, away from the body: a path
        // from (0,0) to (1,0.5) is mostly along x and positive, so the target is (-3,0).
        if (Mathf.Abs(vpath.x) > Mathf.Abs(vpath.y))
        {
            target = p.vectorPath[0] + new Vector3(vpath.x > 0 ? -3 : 3, 0, 0);
        }
        else
        {
            target = p.vectorPath[0] + new Vector3(0, vpath.y > 0 ? -3 : 3, 0);
        }

        seeker.StartPath(transform.position, target, OnFindPathComplete);
        animator.SetState(Constant.State.Walk);
    }

    private float GetPathDistance(Path p)
    {
        float distance = 0;
        // Sums the segment lengths; a path of zero or one waypoint gives 0.
        for (int i = 0; i < p.vectorPath.Count - 1; i++)
        {
            distance += Vector3.Distance(p.vectorPath[i], p.vectorPath[i + 1]);
        }

        return distance;
    }

    private void CallBack()
    {
        // Non-imposters search at once and imposters half a second later; each AI in the snapshot
        // then gets its own CPlayer.CallBack.
        if (!playerData.isImposter)
            FindVictim();
        else
            Invoke(nameof(FindVictim), 0.5f);

        foreach (var player in allPlayers)
            player.CallBack();
    }

    public void DisableFindingBody()
    {
        disableFindBody = true;
    }

    public void EnableFindingBody()
    {
        disableFindBody = false;
    }

    public void DisableRecordMeeting()
    {
        disableRecordMeeting = true;
    }

    public void EnableRecordMeeting()
    {
        disableRecordMeeting = false;
    }
    #endregion

    #region planning
    private void OnCompleteStep(Path path, int index)
    {
        int checkForward = 1;
        int checkIndex = index;
        // Checks every remaining segment from index to the end against the layer 8 mask; with 5
        // waypoints at index 2, that covers segments 2 to 3 and 3 to 4.
        while (path.vectorPath.Count - 1 - checkIndex >= checkForward)
        {
            Vector3 pos1 = path.vectorPath[checkIndex];
            Vector3 pos2 = path.vectorPath[checkIndex + checkForward];
            pos1.z = pos2.z = 0;
            RaycastHit2D hit = Physics2D.Raycast(pos1, pos2 - pos1, Vector3.Distance(pos1, pos2), (1 << 8));
            if (hit.collider != null)
            {
                // A blocked segment triggers a new path from the current position to the last
                // waypoint, and the current walk stops here.
                seeker.StartPath(transform.position, path.vectorPath.Last(), OnFindPathComplete);
                return;
            }

            checkIndex++;
        }

        // Advances one waypoint at 0.4 seconds per unit and stops after the last one.
        if (index < path.vectorPath.Count - 1)
        {
            Vector3 next = path.vectorPath[index + 1];
            animator.Animate(next - transform.position);
            transform.DOMove(next, 0.4f * Vector3.Distance(transform.position, next)).SetEase(Ease.Linear)
                .OnComplete(() => OnCompleteStep(path, index + 1));
        }
    }

    private bool CanNotMove()
    {
        return goingToEmergency || hideLookout;
    }
    #endregion

    #region ObserveData

    public void AddObservation(CPlayer who, ObserveType type)
    {
        ObserveData data = new ObserveData();
        data.who = who;
        data.type = (int)type;
        data.time = GameController.PassedTime;
        // Adds to the queue inherited from CPlayer, stamped with the elapsed game time.
        observeDataQueue.Enqueue(data);
    }

    public void AddObservation(ObserveData data)
    {
        observeDataQueue.Enqueue(data);
    }

    public List<MeetData> GetMeetHistory(float fromTime, float toTime)
    {
        // Both time bounds are inclusive.
        return meetHistory.Where(x => x.time >= fromTime && x.time <= toTime).ToList();
    }

    #endregion
}
