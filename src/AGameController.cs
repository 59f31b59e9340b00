/*
 * Runs one round of the social-deduction game: it builds the human player and the AI roster, turns
 * kill, vent and report buttons on and off from distances each frame, and runs meetings from
 * report to ejection and game end. InitGame spawns everyone and starts three coroutines: the
 * endless suspicion scanner StartVoting, the emergency cooldown and, for an impostor, the kill
 * cooldown. Kill, Vent, ReportBody and CallEmergency queue messages in chatDatas and call
 * ScheduleChatting. ScheduleChatting sets discussing and starts the vote timer, whose end runs
 * StartChatting to replay the queue, let nearby AIs react, tally voteResult and maybe call
 * EndGame. The shared flag discussing pauses both Update and the scanner, and voteResult is
 * indexed by each player's color enum value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using System;
using Pathfinding;
using Random = UnityEngine.Random;
using TMPro;

public class AGameController : BaseController
{
    /// <summary>
    /// Set in Awake and again in InitGame so other components reach the running controller;
    /// whichever instance set it last is the one they get.
    /// </summary>
    public static AGameController instance;
    [HideInInspector]
    public List<CPlayer> activePlayers;
    [HideInInspector]
    public List<Player_AI> playerAIs;
    [HideInInspector]
    public List<Player_AI> deadAIs;
    /// <summary>
    /// Live impostors, rebuilt by FindAll on every access, so each read is a new list and changes
    /// to it do not reach activePlayers.
    /// </summary>
    public List<CPlayer> Impostors
    {
        get
        {
            return activePlayers.FindAll(x => x.IsImpostor && x.IsAlive);
        }
    }
    /// <summary>
    /// Live players whose role is None. After a vote, two or fewer of them gives the impostors the
    /// win.
    /// </summary>
    public List<CPlayer> Crewmates
    {
        get
        {
            return activePlayers.FindAll(x => x.role == CPlayer.Role.None && x.IsAlive);
        }
    }
    /// <summary>
    /// Impostors whether alive or not, taken from activePlayers, plus any deadAIs bodies whose
    /// player is an impostor.
    /// </summary>
    public List<CPlayer> AllImpostors
    {
        get
        {
            var list = activePlayers.FindAll(x => x.IsImpostor);
            foreach (var ai in deadAIs)
            {
                if (ai.player.IsImpostor)
                    list.Add(ai.player);
            }
            return list;
        }
    }
    [HideInInspector]
    public Player player;
    [HideInInspector]
    public List<Vent> vents;
    [HideInInspector]
    public bool discussing;
    [HideInInspector]
    public bool gameCompleted;
    [HideInInspector]
    public List<Vector3> startingPoints;
    /// <summary>
    /// Seeded in Awake from the first player data entry and used each time StartKillTimer is
    /// started.
    /// </summary>
    public int KillCoolDown { get; set; }
    public int EmergencyCooldown { get; set; }
    /// <summary>
    /// Count of emergency meetings the human may still call. A negative value means unlimited and 0
    /// means none left.
    /// </summary>
    public int EmergencyMeetings { get; set; }
    /// <summary>
    /// Display form of the meeting count: -1 gives "Unlimited" and 3 gives "3".
    /// </summary>
    private string EmergencyMeetingsLeft { get { return EmergencyMeetings < 0 ? "Unlimited" : EmergencyMeetings.ToString(); } }
    /// <summary>
    /// emergencyCooldown holds the seconds left before a meeting can be called; SetEmergencyTimer
    /// counts it down and UpdateEmergencyUI reads it.
    /// </summary>
    int killCoolDown = 4, emergencyCooldown, numPlayers;

    public Player playerPrefab;
    public Player_AI aiPrefab;
    public Transform startingPointsParent;
    public UpdateSortingLayer updateSortingLayer;
    public FollowPlayer followPlayer;
    public Transform limitTop, limitBottom, limitRight, limitLeft;
    public Button killButton, ventButton, reportButton, useButton;
    public Text killCoolDownText;
    public Sprite killButtonEnable, killButtonDisable, ventButtonEnable, ventButtonDisable;
    public Image killButtonImage, ventButtonImage;
    public GameObject killFlashPrefab, introImpostor, introCrewmate, report, chat, chatContent, callEmergency;
    public Image introOverlay;
    public Transform impostorText, crewmateText;
    public Image belowCrewmateCover;
    public AudioClip introClip;
    public Transform lightBackImpostor, lightBackCrewmate;
    public Image reportBodyImage;
    public List<VoteItem> voteItems;
    public GameObject skipVoteOk, skipVoteCancel;
    public Text voteTimeText;
    public Image smallAvatarPrefab;
    public Transform skipResultTr;
    public GameObject afterVote;
    public Text afterVoteMessageText;
    public Image afterVotePlayerImage;
    public Text afterVoteBelowText;
    public GameObject endScreen;
    public Image endOverlay;
    public Transform victoryLightBack, defeatLightBack;
    public Image gameOverlay;
    public Image meetingCallerImage, meetingCallerHandImage;
    public AudioClip callEmergencyClip;
    public RateDialog rateDialog;
    public SharedData sharedData;
    public PlayerPreview playerPreview1, playerPreview2, otherPlayerPreview, playerPreviewPrefab;
    public Transform playerLine;
    public GameObject emergencyDialog;
    public Transform emergencyDialogContent;
    public Text callLeftText, mustWaitText, mustWaitTimerText, meetingLeftText;
    public GameObject emergencyBoxOpen, emergencyBoxClose;
    public Button emergencyButton;
    public GameObject chatScreen, chatNotification;
    public ChatItem chatItemPrefab, playerChatItemPrefab;
    public ScrollRect chatMessageScrollRect;
    public InputField messageInputField;
    public Collider2D[] areaColliders;
    public SettingDialog settingDialog;
    public GridLayoutGroup voteItemGrid;
    public GameObject oneImpostor, twoImpostors;
    public GameObject victoryText, defeatText;
    public Transform endgamePlayerLine;
    public Text thereIsText;
    public ScrollRect questionListScrollRect;
    public QuestionItem questionItemPrefab;
    public GameObject questionScreen, askQuestionButton, voteSpeedupButton;
    /// <summary>
    /// Seconds left in the current meeting, shown as mm:ss while SetVoteTimer runs.
    /// </summary>
    private int voteTimer;
    /// <summary>
    /// victim is the AI that Update picked as killable, or the one BotKill set; deadBody is the
    /// last body Kill created.
    /// </summary>
    private Player_AI victim, deadBody;
    /// <summary>
    /// Vent within reach of the human, refreshed each frame by Update; Vent() needs it to be
    /// non-null.
    /// </summary>
    private Vent vent;
    private Coroutine voteTimerCoroutine, killTimerCoroutine, emergencyTimerCoroutine;
    /// <summary>
    /// Vote tally indexed by the voted player's color enum value. ScheduleChatting recreates it for
    /// each meeting and UpdateVoteResult grows it when needed.
    /// </summary>
    private List<float> voteResult;
    private List<VoteItem> skipVoted;
    /// <summary>
    /// Filled by InitGame with the activePlayers indices of impostors.
    /// </summary>
    private List<int> impostorIndexes;
    /// <summary>
    /// Messages queued for the next meeting and replayed in order by StartChatting.
    /// </summary>
    private List<ChatData> chatDatas;
    /// <summary>
    /// One entry per QuestionLine.All, in the same order, so OnAskQuestion can use one index for
    /// both.
    /// </summary>
    private List<QuestionData> questionDatas;
    private Task currentTask;
    private int numAskedQuestions;
    private bool speedingUp;
    private bool showingVoteResult;
    private float lastSendTime;
    public ChatButton chatButton;
    /// <summary>
    /// Venting sightings recorded by ObserveVenting.
    /// </summary>
    private List<ObserveData> dataObserved = new List<ObserveData>();
    private bool isDarkMode, questionAnswerPrepared;
    /// <summary>
    /// Squared kill radius, so GetWitnesses can compare sqrMagnitude without square roots. With
    /// spriteScale 1 it is 1.7² = 2.89.
    /// </summary>
    private float sqrKillMagnitude { get { return Mathf.Pow(1.7f / CPlayer.spriteScale, 2); } }

    public enum Task
    {
        None,
        Emergency
    }

    /// <summary>
    /// Reads match settings from the first player data entry and resets all per-round lists before
    /// base.Awake runs.
    /// </summary>
    protected override void Awake()
    {
        instance = this;

        KillCoolDown = GameState.playerDatas[0].KillCooldown;
        EmergencyCooldown = GameState.playerDatas[0].emergencyCooldown;
        EmergencyMeetings = GameState.playerDatas[0].emergencyMeetings;

        activePlayers = new List<CPlayer>();
        playerAIs = new List<Player_AI>();
        deadAIs = new List<Player_AI>();
        vents = new List<Vent>();
        chatDatas = new List<ChatData>();
        // Builds one QuestionData per question line, carrying only the question text at first.
        questionDatas = QuestionLine.All.Select(x => new QuestionData { question = x.question }).ToList();

        // Kill and vent start disabled. The kill cooldown and the per-frame checks in Update turn
        // them on later.
        killButtonImage.sprite = killButtonDisable;
        ventButtonImage.sprite = ventButtonDisable;
        killButton.interactable = false;
        ventButton.interactable = false;

        // Any nonzero count enables the button, including negative (unlimited) counts.
        emergencyButton.interactable = (EmergencyMeetings != 0);

        base.Awake();
    }


    /// <summary>
    /// Setup is done in Start, so it runs after every object's Awake in the scene.
    /// </summary>
    private void Start()
    {
        InitGame();
    }

    /// <summary>
    /// Collects the world positions of playerLine's children. As a side effect it moves each active
    /// player to the slot at its color's enum value, so a "Blue" player goes to the child at
    /// Colors.Blue's index. playerLine needs a child for every color value in use.
    /// </summary>
    List<Vector3> GetLinePositions()
    {
        List<Vector3> result = new List<Vector3>();
        var count = playerLine.childCount;
        for (int i = 0; i < count; i++)
        {
            result.Add(playerLine.GetChild(i).position);
        }

        foreach (var c in activePlayers)
        {
            c.transform.position = result[(int)Enum.Parse(typeof(CPlayer.Colors), c.colorId)];
        }
        return result;
    }

    /// <summary>
    /// Builds the roster. It picks the color pools, reserves impostor colors, spawns the human at
    /// index 0 and the AIs after it, starts the coroutines and then sets each active player's
    /// cosmetics, facing and move status.
    /// </summary>
    private void InitGame()
    {
        instance = this;
        BaseController.emergencyButton = emergencyButton.gameObject;
        // Starting points are read from startingPointsParent's children only when none are set
        // yet. Their order must follow the color enum, because they are indexed by color.
        if (startingPoints == null || startingPoints.Count == 0)
        {
            startingPoints = new List<Vector3>();
            foreach (Transform sp in startingPointsParent)
            {
                startingPoints.Add(sp.position);
            }
        }

        // playerColors is the pool the AIs draw from; tempColors is the pool impostor colors are
        // reserved from.
        var playerColors = CPlayer.colors;
        var tempColors = CPlayer.colors;

        // Hardcore applies only when the difficulty setting equals HARDCORE and the human's own
        // color is a personality color. Both pools then switch to personality colors and the flag
        // is saved.
        bool isHardcore = Sconfig.personalityDifficulty == SharedData.HARDCORE && CPlayer.personalityColors.Contains((CPlayer.Colors)Sconfig.myConfig.color);
        if(isHardcore)
        {
            playerColors = CPlayer.personalityColors;
            tempColors = CPlayer.personalityColors;
            BaseController.debugLog("hard core ------------------ 1");
            SharedData.isHardcore = isHardcore;
            Shared.Instance.Save(SharedData.ISHARDCORE, isHardcore);
        }

        // Levels at which the color pools may shrink to White alone, each with its chance.
        Dictionary<int, float> whiteChanceByLevel = new Dictionary<int, float>
            {
              {15,0.6f},
              {20,0.7f},
              {21,0.7f},
              {22,0.7f},
              {23,0.7f},
              {29,0.8f},
              {30,0.8f},
              {35,0.9f}
            };

        bool isStage7Done = Shared.Instance.Load<bool>(Shared.KEY_COMPLETE_STAGE7);
        // The White roll happens only before stage 7 is complete, or in hardcore.
        if (!isStage7Done || isHardcore)
        {
            foreach (KeyValuePair<int, float> levelChance in whiteChanceByLevel)
            {
                if (PlayerManager.instance.Level == levelChance.Key)
                {
                    // Random.Range over ints gives 100..999, and the roll passes when it is below
                    // chance × 1000. At level 20 (0.7) the values 100..699 pass, which is 600 of
                    // 900, or about 67%.
                    int roll = Random.Range(100, 1000);
                    if (roll < levelChance.Value * 1000)
                    {
                        playerColors = new List<CPlayer.Colors> { CPlayer.Colors.White };
                        tempColors = new List<CPlayer.Colors> { CPlayer.Colors.White };
                    }
                    // Stops at the first matching level whether or not the roll succeeded.
                    break;
                }
            }
        }
        BaseController.debugLog("Player color: " + Sconfig.myConfig.color);


        // Candidate colors other than the human's, shuffled. The first numImpostors entries are
        // reserved below, so this list needs at least that many.
        var emptyColors = tempColors.FindAll(x => x != (CPlayer.Colors)Sconfig.myConfig.color);
        emptyColors.Shuffle();

        List<CPlayer.Colors> usingColors = new List<CPlayer.Colors>();
        usingColors.Add((CPlayer.Colors)Sconfig.myConfig.color);
        // Only the first numImpostors iterations add anything, so usingColors ends up as the
        // human's color plus numImpostors reserved colors.
        for (int i = 0; i < Sconfig.config.numPlayers; i++)
        {
            if (i < Sconfig.config.numImpostors)//add impostor
            {
                var color = emptyColors[i];
                usingColors.Add(color);
            }
        }
        // The AI pool leaves out the human's color and the reserved colors, so no AI is given
        // either.
        playerColors = playerColors.FindAll(x => !usingColors.Contains(x));
        playerColors.Shuffle();
        // numPlayers counts the human: i == 0 spawns the human and every later index spawns one
        // AI.
        for (int i = 0; i < Sconfig.config.numPlayers; i++)
        {
            var color = (CPlayer.Colors)Sconfig.myConfig.color;
            if (i == 0)//add player
            {
                // Spawned at the StartPosition object, then moved to the starting point of its own
                // color.
                player = Instantiate(playerPrefab, GameObject.Find("StartPosition").transform.position, Quaternion.identity).GetComponent<Player>();
                player.colorId = color.ToString();
                // The human's role comes from sharedData, not from the impostor count.
                player.IsImpostor = sharedData.isImpostor;
                //set position
                var position = startingPoints[(int)color];
                player.transform.position = position;
                player.AddID();
                var anim = player.GetComponent<PlayerAnimation>();
                anim.Dir = PlayerAnimation.Direction.Up;
            }
            else
            {
                // Each AI takes a random color that is then removed, so colors are not repeated.
                // The pool must hold at least numPlayers - 1 colors.
                color = playerColors[Random.Range(0, playerColors.Count)];

                playerColors.Remove(color);

                Player_AI ai = Instantiate(aiPrefab, GameObject.Find("StartPosition").transform.position, Quaternion.identity).GetComponent<Player_AI>();
                CPlayer aiPlayer = ai.player;
                aiPlayer.colorId = color.ToString();
                // The first numImpostors AIs become impostors, minus one slot if the human is an
                // impostor. With 2 impostors and an impostor human only i = 1 qualifies; with a
                // crewmate human, i = 1 and i = 2 do.
                aiPlayer.IsImpostor = (i - 1 < Sconfig.config.numImpostors - (player.IsImpostor ? 1 : 0));

                var position = startingPoints[(int)color];
                ai.transform.position = position;
                // Rescans the pathfinding graph after each AI is placed, once per AI.
                AstarPath.active.Scan();
                aiPlayer.AddID();
                ai.Initialize();

                playerAIs.Add(ai);
                // Outside hardcore the AI's DangerousAI component starts disabled. Kill enables it
                // again on the AI it kills.
                if (!isHardcore)
                {
                    DangerousAI dangerousAI = ai.GetComponent<DangerousAI>();
                    if (dangerousAI != null)
                    {
                        dangerousAI.enabled = false;
                    }
                }
            }
        }
        // Returns the line slots and also moves every active player onto its color's slot.
        var playerLinePositions = GetLinePositions();
        followPlayer.SetTarget(player.transform);

        // Starts the scanner that runs every frame for the rest of the scene and records
        // suspicions while no meeting is on.
        StartCoroutine(StartVoting());

        impostorIndexes = new List<int>();
        // The emergency cooldown starts counting at the start of the game.
        emergencyTimerCoroutine = StartCoroutine(SetEmergencyTimer(EmergencyCooldown));

        // Impostor intro. Outside hardcore it shows a ready-made one- or two-impostor object; in
        // hardcore it writes the count into the text. Either way the kill cooldown starts.
        if (player.IsImpostor)
        {
            if (!isHardcore)
            {
                if (Sconfig.config.numImpostors == 1)
                    oneImpostor.Show();
                else
                    twoImpostors.Show();
            }
            else
            {
                var impostorCountText = impostorText.Find("Text").GetComponent<TextMeshProUGUI>();
                if (Sconfig.config.numImpostors == 1)
                    impostorCountText.text = "THERE IS 1 IMPOSTER AMONG THEM";
                else
                    impostorCountText.text = "THERE ARE " + Sconfig.config.numImpostors + " IMPOSTERS AMONG THEM";
            }
            lightBackImpostor.Show();
            killTimerCoroutine = StartCoroutine(StartKillTimer(KillCoolDown));
        }
        //set missions
        int randomMissionId = Sconfig.myConfig.randomMissionId;
        // A negative configured mission id means a random one in [0, numMissionsChoices).
        if(randomMissionId < 0)
        {
            randomMissionId = Random.Range(0, Sconfig.config.numMissionsChoices);
        }
        // Only the mission whose index matches is shown, but every mission's task gets a reference
        // to the human.
        foreach (var m in player.missions)
        {
            if (m.index == randomMissionId)
                m.Show();
            m.missionTask.player = player;
        }

        for (int i = 0; i < activePlayers.Count; i++)
        {
            // Hardcore gives a random behavior 0..7; every other mode forces Normal.
            CPlayer.Behavior behavior = (CPlayer.Behavior)Random.Range(0, 8);
            if (!isHardcore)
                behavior = CPlayer.Behavior.Normal;

            if (activePlayers[i].IsImpostor)
            {
                impostorIndexes.Add(i);
            }
            // Players other than the human take cosmetics from the static tables at their own
            // roster index, so each table must have at least activePlayers.Count entries. Skin ids
            // are offset by one.
            if (Sconfig.myConfig.color != (int)activePlayers[i].color)
            {
                activePlayers[i].hatId = CPlayer.hats[i];
                activePlayers[i].bottomId = CPlayer.bottoms[i];
                activePlayers[i].skinId = CPlayer.skins[i] + 1;
                activePlayers[i].sizeId = CPlayer.sizes[i];
                activePlayers[i].eyeId = CPlayer.eyes[i];
            }
            // The line slot is scaled down by 18 and flattened, so (36, 18, 5) becomes (2, 1, 0).
            var position = playerLinePositions[(int)Enum.Parse(typeof(CPlayer.Colors), activePlayers[i].colorId)];
            position.x /= 18;
            position.y /= 18;
            position.z = 0;
            var anim = activePlayers[i].GetComponent<PlayerAnimation>();
            // Normal and the standing behaviors face down; every other behavior faces left.
            if (behavior == CPlayer.Behavior.Normal)
                anim.Dir = PlayerAnimation.Direction.Down;
            else
            {
                if (behavior == CPlayer.Behavior.StandAndStand || behavior == CPlayer.Behavior.RunAndStand || behavior == CPlayer.Behavior.RunRandomAndStand)
                    anim.Dir = PlayerAnimation.Direction.Down;
                else
                    anim.Dir = PlayerAnimation.Direction.Left;
            }
            var nextPosition = playerLinePositions[Random.Range(0, playerLinePositions.Count)];
            nextPosition.x /= 18;
            nextPosition.y /= 18;
            // The constructor is given a random behavior 0..4 that is overwritten on the next
            // line; only the roll on the line that sets it counts.
            var status = new CharacterStatus((CPlayer.Behavior)Random.Range(0, 5), position, nextPosition, anim.Dir);
            status.Behavior = behavior;
            // Behaviors other than Normal steer through the player's first child transform.
            if (behavior != CPlayer.Behavior.Normal)
                status.stickTransform = activePlayers[i].transform.GetChild(0);
            activePlayers[i].moveStatus = status;
        }
        AvatarSpawner.Init();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing is checked during a meeting or before the human exists. Only an impostor gets a
        // victim and a vent; everyone gets the report check.
        if (player == null || discussing)
            return;
        victim = player.IsImpostor ? GetVictim() : null;
        vent = player.IsImpostor ? GetVent() : null;
        UpdateKillButton(victim != null);
        UpdateVentButton(vent != null);
        UpdateReportButton(GetBody() != null);
    }

    /// <summary>
    /// Returns the nearest eligible AI only if it is within 1.7 / spriteScale, which is the same
    /// radius sqrKillMagnitude squares.
    /// </summary>
    private Player_AI GetVictim()
    {
        var nearestPlayer = GetNearestPlayer();
        if (nearestPlayer == null)
            return null;
        var distance = Vector3.Distance(player.transform.position, nearestPlayer.transform.position);
        if (distance > (1.7f / CPlayer.spriteScale))
            return null;
        return nearestPlayer;
    }

    /// <summary>
    /// Returns the first body in deadAIs order that is within 2 / spriteScale, not the nearest one.
    /// </summary>
    private Player_AI GetBody()
    {
        foreach (var ai in deadAIs)
        {
            var distance = Vector3.Distance(player.transform.position, ai.transform.position);
            if (distance <= (2f / CPlayer.spriteScale))
                return ai;
        }
        return null;
    }

    /// <summary>
    /// Nearest active, non-impostor AI other than the human, or null if there is none.
    /// </summary>
    private Player_AI GetNearestPlayer()
    {
        var players = playerAIs.FindAll(x => x.player != player && !x.player.IsImpostor);
        // Iterates backwards so removing inactive entries does not skip the next element.
        for (int i = players.Count - 1; i >= 0; i--)
        {
            if(!players[i].gameObject.activeInHierarchy)
            {
                players.Remove(players[i]);
            }
        }
        if (players.Count == 0)
            return null;
        // Find repeats the same distance calculation as Min, so exact float equality matches. On
        // ties it returns the first AI in list order.
        var magnitude = players.Min(x => (x.transform.position - player.transform.position).magnitude);
        return players.Find(x => (x.transform.position - player.transform.position).magnitude == magnitude);
    }

    /// <summary>
    /// Non-impostor AIs with squared distance below 0.9 from the position, which is a radius of
    /// about 0.95 units.
    /// </summary>
    private List<Player_AI> GetVisibleCrewmates(Vector3 position)
    {
        return playerAIs.FindAll(x =>
        {
            if (x.player.IsImpostor)
                return false;

            if ((position - x.transform.position).sqrMagnitude >= 0.9f)
                return false;
            return true;
        });
    }

    /// <summary>
    /// A null killer means the human and a null victim means the current victim field. A witness is
    /// a non-impostor AI other than the killer and victim, within sqrt(10) kill radii of the
    /// victim.
    /// </summary>
    private List<Player_AI> GetWitnesses(CPlayer killer, CPlayer victim)
    {
        killer = killer == null ? player : killer;
        victim = victim == null ? this.victim.player : victim;
        return playerAIs.FindAll(x =>
        {
            if (x.player.IsImpostor || killer == x.player)
                return false;
            if (x.player == victim)
                return false;
            var witnessDistance = victim.transform.position - x.transform.position;
            if (witnessDistance.sqrMagnitude >= sqrKillMagnitude * 10)
                return false;
            // If the killer is farther than one kill radius from the victim, every nearby AI
            // counts. Otherwise only AIs whose line to the victim lies within 25 degrees of the
            // killer-to-victim direction count, meaning they stand on the killer's side.
            var distance = killer.transform.position - victim.transform.position;
            if (distance.sqrMagnitude > sqrKillMagnitude)
                return true;
            return Vector3.Angle(witnessDistance, distance) > (180 - 25);
        });
    }

    /// <summary>
    /// Sorts the shared vents list by squared distance to the human, which changes its order for
    /// every caller. It then returns the first vent within 1 / spriteScale. The comparer never
    /// returns 0.
    /// </summary>
    private Vent GetVent()
    {
        vents.Sort((v1, v2) => (v1.transform.position - player.transform.position).sqrMagnitude > (v2.transform.position - player.transform.position).sqrMagnitude ? 1 : -1);
        foreach (var v in vents)
        {
            var distance = Vector3.Distance(player.transform.position, v.transform.position);
            if (distance <= (1f / CPlayer.spriteScale))
                return v;
        }
        return null;
    }

    /// <summary>
    /// Counts the kill cooldown down in whole seconds, doubled when personalityDifficulty is 1, so
    /// 10 becomes 20. The kill button is made interactable only when the count reaches 0 inside the
    /// loop, so a start value of 0 or less never enables it here.
    /// </summary>
    IEnumerator StartKillTimer(int time)
    {
        var timer = Sconfig.personalityDifficulty == 1 ? time * 2 : time;
        killCoolDownText.text = timer.ToString();
        killCoolDownText.gameObject.Show();
        while (timer > 0)
        {
            BaseController.debugLog("KillCoolDown: " + timer);
            yield return new WaitForSeconds(1);
            timer--;
            if (timer > 0)
                killCoolDownText.text = timer.ToString();
            else
            {
                killButton.interactable = true;
            }
        }
        killCoolDownText.gameObject.Hide();
    }

    /// <summary>
    /// Changes only the sprite; whether the button can be pressed is set by the cooldown and by
    /// Kill.
    /// </summary>
    private void UpdateKillButton(bool hasVictim)
    {
        killButtonImage.sprite = (hasVictim ? killButtonEnable : killButtonDisable);
    }

    /// <summary>
    /// Unlike the kill button, the vent button is usable exactly when a vent is in reach.
    /// </summary>
    private void UpdateVentButton(bool hasVent)
    {
        ventButtonImage.sprite = (hasVent ? ventButtonEnable : ventButtonDisable);
        ventButton.interactable = hasVent;
    }

    private void UpdateReportButton(bool hasBody)
    {
        reportButton.interactable = hasBody;
    }

    /// <summary>
    /// Kills the current victim field, which Update or BotKill set. Nothing happens if that AI is
    /// not in playerAIs. It restarts the kill cooldown, marks the victim not alive at once and
    /// leaves the body creation to the DarkMode callback.
    /// </summary>
    public void Kill()
    {
        BaseController.debugLog("kill");
        var ai = playerAIs.Find(x => x == victim);
        if (ai == null)
            return;
        SoundManager.Instance.PlayKillRandom();
        killTimerCoroutine = StartCoroutine(StartKillTimer(KillCoolDown));

        killButton.interactable = false;
        killButtonImage.sprite = killButtonDisable;
        DangerousAI dangerousAI = ai.GetComponent<DangerousAI>();
        // The callback reads the victim field when it runs, not its value at the time of the call.
        ai.DarkMode(() =>
        {
            AChatbox.Instance.AddTextToBox(victim.player.colorId + " was murdered and there are " + victim.AIDistance + " units away from you", Constants.MessageType.Game);
            // A hatless victim uses the first player model's flash prefab; otherwise the scene's
            // killFlashPrefab is used.
            var flash = ai.player.NoHat ? Instantiate(GameObject.Find("PlayerAppearanceManager").GetComponent<PlayerAppearanceManager>().playerModels[0].flashPrefab) : Instantiate(killFlashPrefab);
            flash.transform.position = victim.transform.position;
            flash.GetComponent<SpriteRenderer>().sortingOrder = -1;
            flash.Show();
            victim.gameObject.Hide();
            // The body is a new AI instance placed where the hidden victim stood and added to
            // deadAIs so GetBody can find it.
            deadBody = Instantiate(aiPrefab, victim.transform.position, Quaternion.identity).GetComponent<Player_AI>();
            deadBody.Died();
            deadAIs.Add(deadBody);
            UpdateReportButton(GetBody() != null);
            AvatarSpawner.Instance.ShowMarksOnVictim(victim.player.bottomId, deadBody.transform);
            if (dangerousAI != null)
            {
                dangerousAI.enabled = true;
            }
        });
        ai.player.IsAlive = false;
        AudioClip reportBodyAudio = Resources.Load<AudioClip>("SFXs/sfx_report_body");
        SoundManager.Instance.PlaySound(reportBodyAudio);

        BaseController.debugLog("killer: " + ai.name);
        BaseController.debugLog("killer pos: " + ai.transform.position);
        BaseController.debugLog("victim: " + victim.name);
        BaseController.debugLog("victim pos: " + victim.transform.position);
    }

    /// <summary>
    /// Needs a non-null vent from Update. It records the sighting first, then moves the human to
    /// the vent's neighbor point, along with the marks that follow the player.
    /// </summary>
    public void Vent()
    {
        ObserveVenting();
        player.VentIn(vent.NeighborPoint.GetComponentInParent<Vent>());
        player.transform.position = vent.NeighborPoint.position;
        AvatarSpawner.Instance.moveMarksOnPlayer(player.bottomId, player.transform);
        player.SetAnimationState(PlayerAnimation.State.Idle);
        UpdateVentButton(false);
    }

    /// <summary>
    /// Reports the first body in range with the human as reporter. It goes straight to
    /// ScheduleChatting, so no emergency meeting is used up.
    /// </summary>
    public void ReportBody()
    {
        var body = GetBody();
        ScheduleChatting(player, body);
    }

    /// <summary>
    /// The nearest crewmate AI, if any, records a venting sighting, and a message is queued for the
    /// next meeting.
    /// </summary>
    private void ObserveVenting()
    {
        var ai = GetNearestPlayer();
        if (ai == null)
            return;
        var distance = Vector3.Distance(player.transform.position, ai.transform.position);
        var ventData = new ObserveData(ai, null, vent, distance);
        dataObserved.Add(ventData);
        var message = GetVentMessage(ventData);
        chatDatas.Add(new ChatData(ai.player, message));
        if (ai.player.IsImpostor)
            ai.ReportedSuspicious.Add(player, new SusData(message, Constants.SusType.Vent));
    }

    /// <summary>
    /// Queues another AI's report message for StartChatting to play in the next meeting.
    /// </summary>
    public void ObserveNotReportBody(Player_AI ai, Player_AI body)
    {
        var message = GetNotReportMessage(new ObserveData(ai, body, null, -1));
        BaseController.debugLog("scheduled chat message from: " + ai.player.colorId);
        chatDatas.Add(new ChatData(ai.player, message));
    }

    /// <summary>
    /// An emergency call is a report without a body.
    /// </summary>
    public void CallEmergency(CPlayer caller)
    {
        ReportBody(caller, null);
    }

    public void ReportBody(CPlayer reporter, Player_AI body)
    {
        // Only the human's calls use up a meeting, and only while the count is positive, so an
        // unlimited (negative) count never changes.
        if (reporter == player && EmergencyMeetings > 0)
            EmergencyMeetings--;
        ScheduleChatting(reporter, body);
    }

    /// <summary>
    /// Marks the reporter's AI. If the human reported, it clears the overlay and restores it from
    /// introOverlay in the DarkMode callback; otherwise it tints the caller image with the
    /// reporter's color.
    /// </summary>
    private void ShowReportScreen(CPlayer reporter)
    {
        var ai = playerAIs.Find(x => x.player == reporter);
        if (ai != null)
            AvatarSpawner.Instance.ShowMarksOnVictim(reporter.bottomId, ai.transform);

        if (reporter == player)
        {
            isDarkMode = false;
            gameOverlay.sprite = null;
            gameOverlay.color = new Color(0, 0, 0, 0);
            ai.DarkMode(() =>
            {
                gameOverlay.sprite = introOverlay.sprite;
                gameOverlay.material = introOverlay.material;
                gameOverlay.color = introOverlay.color;
                BaseController.debugLog("Victim: ---------- gameOverlay.Hide(); 3");
                gameOverlay.Hide();
            });
            meetingCallerImage.gameObject.Hide();
        }
        else
        {
            meetingCallerHandImage.gameObject.Hide();
            meetingCallerImage.color = PlayerManager.instance.ColorMaterials[(int)ai.player.color].color;
        }
    }

    /// <summary>
    /// Only the human's first vote in a meeting counts, adding 1 at the voted player's color index.
    /// </summary>
    public void OnPlayerVoted(CPlayer voteWho)
    {
        BaseController.debugLog("Vote Who:" + voteWho.name);
        if (!player.DidVote)
            UpdateVoteResult(voteWho, 1, 0f);
        player.DidVote = true;
    }

    public void OnSkipVoteClick()
    {
        skipVoteOk.Show();
        skipVoteCancel.Show();
        skipVoteOk.transform.GetChild(0).GetComponent<Text>().text = PlayerManager.instance.YesText;
        skipVoteCancel.transform.GetChild(0).GetComponent<Text>().text = PlayerManager.instance.NoText;
    }

    /// <summary>
    /// Skipping adds 0 at the human's own index. The slot exists but holds no votes, and the human
    /// is marked as having voted.
    /// </summary>
    public void OnSkipOkClick()
    {
        UpdateVoteResult(player, 0, 0f);
        player.DidVote = true;
        HideSkipOkCancel();
    }

    public void OnSkipCancelClick()
    {
        HideSkipOkCancel();
    }

    private void HideSkipOkCancel()
    {
        skipVoteOk.Hide();
        skipVoteCancel.Hide();
    }

    /// <summary>
    /// Ticks once per second for the given number of seconds, showing mm:ss (75 shows "01:15").
    /// When the time runs out the chat replay begins.
    /// </summary>
    IEnumerator SetVoteTimer(int time)
    {
        for (int i = 0; i < time; i++)
        {
            yield return new WaitForSeconds(1);
            voteTimer--;
            voteTimeText.text = string.Format("{0:00}:{1:00}", voteTimer / 60, voteTimer % 60);
        }
        StartCoroutine(StartChatting());
    }

    /// <summary>
    /// Runs every frame between meetings. For each living AI it checks nearby impostors and then
    /// crewmates, asks GetWitnesses who saw them, and adds suspicion to the AI's
    /// ReportedSuspicious. The first entry added sets shouldEnd and stops the checks for that AI.
    /// </summary>
    IEnumerator StartVoting()
    {
        var distance = 0f;
        while (true)
        {
            if (!discussing)
            {
                var impostors = activePlayers.FindAll(x => x.IsImpostor);
                var crewmates = activePlayers.FindAll(x => !x.IsImpostor);
                foreach (var ai in playerAIs)
                {
                    if (!ai.player.IsAlive)
                        continue;
                    var shouldEnd = false;
                    foreach (var imp in impostors)
                    {
                        distance = Vector3.Distance(imp.transform.position, ai.player.transform.position);
                        // The impostor check radius grows with the kill cooldown: KillCoolDown 30
                        // gives (30 / 183.5) × 3 ≈ 0.49 units.
                        if (distance <= (KillCoolDown / 183.5f) * 3)
                        {
                            var witnesses = GetWitnesses(imp, ai.player);
                            foreach (var witness in witnesses)
                            {
                                switch (witness.behavior)
                                {
                                    case CPlayer.Behavior.Normal:
                                        ai.ReportedSuspicious.Add(imp, new SusData("I have no idea.", Constants.SusType.Unknow));
                                        shouldEnd = true;
                                        break;
                                    case CPlayer.Behavior.RandomAccusing:
                                        // The numbers in factors act as once-only flags. A
                                        // RandomAccusing witness adds an entry only the first
                                        // time, and a RandomNoSee case checks the observed AI's
                                        // factors instead.
                                        if (!witness.factors.Contains(2))
                                        {
                                            witness.factors.Add(2);
                                            ai.ReportedSuspicious.Add(imp, new SusData("I don't know who killed.", Constants.SusType.Unknow));
                                            shouldEnd = true;
                                        }
                                        break;
                                    case CPlayer.Behavior.RandomNoSee:
                                        if (!ai.factors.Contains(1))
                                        {
                                            ai.factors.Add(1);
                                            ai.ReportedSuspicious.Add(imp, new SusData("I don't know who killed.", Constants.SusType.Unknow));
                                            shouldEnd = true;
                                        }
                                        break;
                                }
                                if (shouldEnd)
                                    break;
                            }
                        }
                        if (shouldEnd)
                            break;
                    }
                    foreach (var cm in crewmates)
                    {
                        distance = Vector3.Distance(cm.transform.position, ai.player.transform.position);
                        // A crewmate within 0.005 units counts as overlapping. Level 10 skips this
                        // vent suspicion.
                        if (distance <= 0.005f)
                        {
                            BaseController.debugLog("found vents overlaped with crewmate, distance:" + distance);
                            var witnesses = GetWitnesses(cm, ai.player);
                            if (PlayerManager.instance.Level != 10) foreach (var witness in witnesses)
                                {
                                    switch (witness.behavior)
                                    {
                                        case CPlayer.Behavior.Normal:
                                            ai.ReportedSuspicious.Add(cm, new SusData("something's off", Constants.SusType.Vent));
                                            shouldEnd = true;
                                            break;
                                        case CPlayer.Behavior.RandomAccusing:
                                            if (!witness.factors.Contains(3))
                                            {
                                                witness.factors.Add(3);
                                                ai.ReportedSuspicious.Add(cm, new SusData("something's off", Constants.SusType.Vent));
                                                shouldEnd = true;
                                            }
                                            break;
                                        case CPlayer.Behavior.RandomNoSee:
                                            if (!ai.factors.Contains(2))
                                            {
                                                ai.factors.Add(2);
                                                ai.ReportedSuspicious.Add(cm, new SusData("something's off", Constants.SusType.Vent));
                                                shouldEnd = true;
                                            }
                                            break;
                                    }
                                    if (shouldEnd)
                                        break;
                                }
                        }
                        distance = Vector3.Distance(cm.transform.position, ai.player.transform.position);
                        // A crewmate within 1 unit is logged as following, even if the overlap
                        // check above already applied.
                        if (distance <= 1)
                        {
                            var witnesses = GetWitnesses(cm, ai.player);
                            foreach (var witness in witnesses)
                            {
                                switch (witness.behavior)
                                {
                                    case CPlayer.Behavior.Normal:
                                        ai.ReportedSuspicious.Add(cm, new SusData("I'm following him.", Constants.SusType.Normal));
                                        shouldEnd = true;
                                        break;
                                    case CPlayer.Behavior.RandomAccusing:
                                        if (!witness.factors.Contains(4))
                                        {
                                            witness.factors.Add(4);
                                            ai.ReportedSuspicious.Add(cm, new SusData("I'm following him.", Constants.SusType.Normal));
                                            shouldEnd = true;
                                        }
                                        break;
                                    case CPlayer.Behavior.RandomNoSee:
                                        if (!ai.factors.Contains(3))
                                        {
                                            ai.factors.Add(3);
                                            ai.ReportedSuspicious.Add(cm, new SusData("I'm following him.", Constants.SusType.Normal));
                                            shouldEnd = true;
                                        }
                                        break;
                                }
                                if (shouldEnd)
                                    break;
                            }
                        }

                        if (shouldEnd)
                            break;
                    }
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Starts a meeting. It resets the tally, the human's vote and the skip list, colors one vote
    /// item per active player (voteItems needs at least that many), and sends every AI toward
    /// report_center, or vote_center when there is no reporter.
    /// </summary>
    private void ScheduleChatting(CPlayer reporter, Player_AI body)
    {
        BaseController.debugLog("Scheduled meeting");
        voteResult = new List<float>();
        player.DidVote = false;
        skipVoted = new List<VoteItem>();
        foreach (var vi in voteItems)
        {
            vi.HideAll();
        }
        for (int i = 0; i < activePlayers.Count; i++)
            voteItems[i].SetColor(activePlayers[i]);
        foreach (var ai in playerAIs)
        {
            var status = new CharacterStatus(
                (CPlayer.Behavior)Random.Range(0, 5),
                ai.transform.position,
                reporter == null ? GameObject.Find("vote_center").transform.position : GameObject.Find("report_center").transform.position,
                PlayerAnimation.Direction.Up
                );
            ai.Report(status, body);
            // Every AI's IsDead is cleared here.
            ai.player.IsDead = false;
        }
        player.SetAnimationState(PlayerAnimation.State.Idle);

        // From here Update and the scanner stop until StartChatting clears discussing.
        discussing = true;

        foreach (var ai in playerAIs)
        {
            // If an AI called the meeting, the report dialog is shown tinted with that AI's color.
            if (reporter != null && ai.player == reporter)
            {
                var dialog = reportBodyImage.GetComponentInParent<ReportBodyDialog>();
                dialog.Show();
                reportBodyImage.color = PlayerManager.instance.ColorMaterials[(int)ai.player.color].color;
                discussing = true;
            }
        }

        BaseController.debugLog("Start Vote");
        AChatbox.Instance.AddTextToBox("Start meeting ", Constants.MessageType.Game);

        // All action buttons and chat are locked for the meeting, and the chat button is dimmed.
        currentTask = Task.Emergency;
        killButton.interactable = false;
        ventButton.interactable = false;
        reportButton.interactable = false;
        useButton.interactable = false;
        emergencyButton.interactable = false;

        chat.Hide();
        questionScreen.Hide();
        chatButton.allowClick = false;
        chatButton.imageComponent.color = new Color(48f / 255, 74f / 255, 70f / 255);
        updateChatNotification();

        // Both branches start the same countdown from GameState.voteTime.
        if (reporter == player)
        {
            voteTimer = GameState.voteTime;
            voteTimeText.text = string.Format("{0:00}:{1:00}", voteTimer / 60, voteTimer % 60);
            voteTimerCoroutine = StartCoroutine(SetVoteTimer(voteTimer));
        }
        else
        {
            voteTimer = GameState.voteTime;
            voteTimeText.text = string.Format("{0:00}:{1:00}", voteTimer / 60, voteTimer % 60);
            voteTimerCoroutine = StartCoroutine(SetVoteTimer(voteTimer));
        }
    }

    /// <summary>
    /// Applies the vote after inTime seconds and ignores it if no meeting has created a tally. The
    /// list is padded with zeros to reach the index, so index 4 on an empty list adds five zeros
    /// before adding delta.
    /// </summary>
    public void UpdateVoteResult(CPlayer p, float delta, float inTime)
    {
        DOVirtual.DelayedCall(inTime, () =>
        {
            if (voteResult == null)
                return;
            var index = (int)p.color;
            while (voteResult.Count <= index)
                voteResult.Add(0);
            voteResult[index] += delta;
        });
    }

    /// <summary>
    /// Picks one of five templates. color2 is re-rolled until it differs from color1, so the victim
    /// and the AI must have different colorIds. The room roll can equal the neighbor count, which
    /// gives the fixed "right now" line instead of a room name.
    /// </summary>
    private string GetKillMessage(ObserveData data)
    {
        var index = Random.Range(0, 5);
        var color1 = Random.Range(1, 101) > 50 ? data.victim.colorId : data.ai.colorId;
        if (index == 0)
            return "seen with " + color1;
        var color2 = "red";
        do
        {
            color2 = (Random.Range(1, 101) > 50 ? data.victim.colorId : data.ai.colorId);
        } while (color2 == color1);
        if (index == 1)
            return "He accused " + color2;
        if (index == 2)
            return "Who? Is the " + color2;
        var roomIndex = Random.Range(0, data.ai.neighborRooms.Count + 1);
        if (roomIndex == data.ai.neighborRooms.Count)
            return "seen in the room right now";
        if (index == 3)
            return "who was in the " + data.ai.neighborRooms[roomIndex] + "?";
        return "He was in the " + data.ai.neighborRooms[roomIndex];
    }

    /// <summary>
    /// Four templates. Like GetKillMessage, the color2 loop needs two different colorIds to choose
    /// from.
    /// </summary>
    private string GetVentMessage(ObserveData data)
    {
        var index = Random.Range(0, 4);
        var color1 = (Random.Range(1, 101) > 50 ? data.victim.colorId : data.ai.colorId);
        if (index == 0)
            return "seen " + color1 + " vent";
        var color2 = "red";
        do
        {
            color2 = (Random.Range(1, 101) > 50 ? data.victim.colorId : data.ai.colorId);
        } while (color2 == color1);
        if (index == 1)
            return color1 + " vent should be impostor " + color2;
        if (index == 2)
            return "Who? vent";
        return "He is impostor " + color2;
    }

    private string GetSelfReportMessage(CPlayer reporter)
    {
        // Picks template 0 or 1; level 10 always uses the area line, which falls back to "middle
        // floor" when the area name is empty.
        var index = Random.Range(0, 2);
        if (PlayerManager.instance.Level == 10) index = 2;
        if (index == 0)
            return "Reporter is " + reporter.colorId;
        if (index == 1)
            return "I am reporter " + reporter.colorId;
        return "I found the body is in the " + (string.IsNullOrEmpty(reporter.withBody.areaName) ? "middle floor" : reporter.withBody.areaName) + "!";
    }

    /// <summary>
    /// Level 10 gives only the body's area. Otherwise the area is added half the time, and one of
    /// two templates is used.
    /// </summary>
    private string GetNotReportMessage(ObserveData data)
    {
        var reporter = data.witness.color;
        if (PlayerManager.instance.Level == 10) return "Body is in the " + (string.IsNullOrEmpty(data.witness.areaName) ? "middle floor" : data.witness.areaName) + "";
        var areaString = Random.Range(1, 101) > 50 ? (" found body in " + data.witness.areaName) : "";
        var index = Random.Range(0, 2);
        if (index == 0)
            return reporter + "'s body reported" + areaString;
        return reporter + " found body" + areaString;
    }

    /// <summary>
    /// Replays queued messages in order, skipping senders marked dead. Count is read on every pass,
    /// so a message queued during playback is still played.
    /// </summary>
    IEnumerator StartChatting()
    {
        for (int i = 0; i < chatDatas.Count; i++)
        {
            var cd = chatDatas[i];
            if (cd.sender.IsDead)
                continue;

            int generateInt = Random.Range(0, 1000);
            // The delay is (2 + g² × 4) / 1,000,000 seconds. g = 500 gives about 1 s and g = 999
            // gives about 3.99 s, so most delays are short.
            int chatTimeValue = 2 + (int)(Mathf.Pow(generateInt, 2) * 4);
            float chatTime = (chatTimeValue / 1000000f);
            BaseController.debugLog("chatTimeValue:" + chatTimeValue);
            BaseController.debugLog("chatTime:" + chatTime);
            yield return new WaitForSeconds(chatTime);
            Shared.Instance.PlaySound(Shared.SOUND_CHAT);

            var sender = cd.sender;
            string color = sender.color.ToString();
            color = color.Substring(0, 1).ToUpper() + color.Substring(1).ToLower();
            var message = cd.message;
            // Queued questions are answered through PlayerManager and written to the chatbox;
            // plain messages go into the chat list.
            if (cd.ql != null)
            {
                message = PlayerManager.instance.AnswerQuestion(cd.ql.question, sender.color.ToString());
                AChatbox.Instance.AddTextToBox(message, color);
            }
            else
            {
                AddChatMessage(sender, message);
            }

            bool shouldChangeMood = false;
            bool changeMoodBySelf = false;
            foreach (var ai in playerAIs)
            {
                if (ai.player.IsAlive && ai.player != sender)
                {
                    bool criteria = true;
                    Vector3 distance = sender.transform.position - ai.player.transform.position;
                    // Only AIs within about 0.045 units (squared distance 0.002) can hear. A
                    // farther impostor with a Who-answer reaction may walk to the sender,
                    // depending on ImpostorNonWitnessRate.
                    if (distance.sqrMagnitude > 0.002)
                    {
                        criteria = false;
                        if (ai.player.IsImpostor && ai.AnswerReactionDictionary.ContainsKey(Constants.WhoMessageAnswer))
                        {
                            if (UnityEngine.Random.Range(0, 100) > Constants.ImpostorNonWitnessRate)
                            {
                                ai.player.MoveTarget = sender.transform.position;
                                ai.player.Chatting = sender.transform;
                            }
                        }
                    }

                    if (criteria && ai.HearTheMessage(sender, cd.message))
                    {

                        // A listener's reaction is looked up by the message's question line, so
                        // this path needs cd.ql to be set. AnswerRate is indexed by 0..99 and
                        // needs 100 entries.
                        var reaction = ai.AnswerReactionDictionary[cd.ql];
                        var answerRate = reaction.AnswerRate;
                        var answerType = answerRate[Random.Range(0, 100)];

                        var answer = cd.ql.answerDictionary[answerType];

                        BaseController.debugLog("cd.message: " + cd.message);
                        BaseController.debugLog("question: " + cd.ql.question);
                        BaseController.debugLog("answer: " + answer);
                        BaseController.debugLog(ai.player.name);
                        bool action = reaction.UpdateReactionMatrix(answerType);
                        BaseController.debugLog("action: " + action);
                        // When the reaction matrix says to act, the sender becomes suspicious to
                        // this AI, using the question's sus text with the sender's color.
                        if (action)
                        {
                            var messageOnly = cd.ql.answerDictionary[Constants.AssertImpostor];
                            var sus = string.Format(cd.ql.answerDictionary[Constants.MessageSus], sender.color.ToString().ToLower());
                            ai.ReportedSuspicious.Add(sender, new SusData(sus, Constants.SusType.Sus, messageOnly));
                        }

                        if (reaction.GetIsChanged())
                        {
                            if (ai.player == player)
                            {
                                changeMoodBySelf = true;
                            }
                            else
                            {
                                shouldChangeMood = true;
                            }
                        }

                        StartCoroutine(ai.AnswerDelay(answer, sender.gameObject));
                    }
                }
            }
            // The mood changes at most once per message, even if several listeners changed.
            if (shouldChangeMood || changeMoodBySelf)
            {
                RateDialog.changeMood(changeMoodBySelf);
            }
        }
        // After playback it hides the speed-up button if it was used, waits a second, resumes the
        // AIs and clears discussing, then locks chat again while the result is shown.
        if (speedingUp)
            voteSpeedupButton.Hide();
        yield return new WaitForSeconds(1);

        foreach (var ai in playerAIs)
        {
            ai.ContinueWalk();
        }
        chat.Hide();
        discussing = false;
        chatButton.allowClick = true;
        chatButton.imageComponent.color = new Color(102f / 255, 1f, 102f / 255);

        BaseController.debugLog("Start showing vote result");
        showingVoteResult = true;
        chat.Hide();
        questionScreen.Hide();
        chatButton.allowClick = false;
        chatButton.imageComponent.color = new Color(48f / 255, 74f / 255, 70f / 255);
        updateChatNotification();
        yield return ShowVoteResult(() =>
        {
            // The first index with the top count wins. A tie needs a positive top count shared by
            // more than one slot, and ejection needs more than 1 vote: [0,2,1] ejects color 1,
            // [0,2,2] is a tie and [0,1] ejects no one.
            var index = voteResult.IndexOf(voteResult.Max());
            var tie = voteResult[index] > 0 && voteResult.Count(x => x == voteResult[index]) > 1;
            CPlayer rejectedPlayer;
            if (voteResult[index] <= 1 || tie)
                rejectedPlayer = null;
            else
            {
                rejectedPlayer = activePlayers.Find(x => (int)x.color == index);
                if (rejectedPlayer != null && rejectedPlayer.IsImpostor)
                    Impostors.Remove(rejectedPlayer);
                // The ejected player is marked not alive here, so the Impostors and Crewmates
                // counts read afterward already leave them out.
                rejectedPlayer.IsAlive = false;
            }
            ShowAfterVoteScreen(rejectedPlayer, !tie, tie);
            // Level 10 never ends after a vote. Otherwise no impostors left is a win for a
            // crewmate human, and two or fewer crewmates is a win for an impostor human.
            if (PlayerManager.instance.Level == 10)
            {
                OnReportingComplete(null);
            }
            else if (Impostors.Count == 0)
            {
                OnReportingComplete(rejectedPlayer);
                EndGame(!player.IsImpostor);
            }
            else if (Crewmates.Count <= 2)
            {
                OnReportingComplete(rejectedPlayer);
                EndGame(player.IsImpostor);
            }
            else
                OnReportingComplete(rejectedPlayer);
        });
    }

    //Function: Show Match Result
    private void ShowAfterVoteScreen(CPlayer rejectedPlayer, bool skip, bool tie)
    {
        // Hatless players are labeled "Player"; everyone else gets the localized crewmate label.
        string playerName = player.NoHat ? "Player" : LocalizationManager.instance.GetLocalizedValue(Shared.LANG_CREWMATE);
        print("Player is " + playerName);
        string allLostText = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_ALL_LOST);
        // The toast messages appear only when debug logging is on.
        if (BaseController.isShowDebugLog)
        {
            StartCoroutine(ShowMessageFx(Crewmates.Count + " " + playerName));

            if (rejectedPlayer != null && rejectedPlayer.IsImpostor)
            {
                StartCoroutine(ShowMessageFx(Impostors.Count + " " + LocalizationManager.instance.GetLocalizedValue(Shared.LANG_IMPOSTOR) + " left"));
            }
            else if (Crewmates.Count <= 2)
            {
                StartCoroutine(ShowMessageFx(allLostText));
            }
            else if (Impostors.Count == 0)
            {
                StartCoroutine(ShowMessageFx(Crewmates.Count + " " + playerName));
            }
        }
        
        var messageText = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_MATCH_ENDED);

        // The after-vote text is a list of lines joined with \r\n: a header, then the ejection,
        // tie or skip line, then a loss or win line when the counts decide it.
        if (rejectedPlayer != null)
        {
            messageText += "\r\n" + LocalizationManager.instance.GetLocalizedValue(Shared.LANG_THE_MAX_CREWMATES) + ":";
            messageText += "\r\n" + GetRemainImpostorString() + "\r\n";

            string voteDefeated = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_VOTE_DEFEATED);
            string optimist = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_OPTIMIST);
            messageText += "\r\n [Impostor] " + voteDefeated + rejectedPlayer.color + ". " + optimist;
            
        }
        else if (tie)
        {
            var vote_result_tie = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_VOTE_RESULT_TIE);
            messageText += "\r\n " + vote_result_tie + ".";
        }
        else
        {
            var skipped = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_SKIPPED);
            messageText += "\r\n " + skipped + ".";
        }

        if (Crewmates.Count <= 2)
        {
            messageText += "\r\n" + allLostText + ".";
            StartCoroutine(ShowMessageFx(allLostText + "."));
        }
        else if (Impostors.Count == 0)
        {
            messageText += "\r\n" + Crewmates.Count + " " + playerName;
        }
        

        afterVoteMessageText.text = messageText;
        afterVote.Show();
        AChatbox.Instance.AddTextToBox(messageText, Constants.MessageType.Game);
    }

    /// <summary>
    /// Builds a count line and then one line per live crewmate, plus the human if the human is an
    /// impostor. On levels other than 10 each line is bottom:skin:size:eye:hat:colorId; on level 10
    /// it is the capitalized color, such as "Red".
    /// </summary>
    private string GetRemainImpostorString()
    {
        string playerName = player.NoHat ? "Player" : LocalizationManager.instance.GetLocalizedValue(Shared.LANG_CREWMATE);
        string result = Crewmates.Count + " " + playerName + "\r\n";
        List<CPlayer> crewmates = Crewmates;
        if (player.IsImpostor)
        {
            crewmates.Add(player);
        }
        // The comparer returns -1 when c1's name sorts after c2's and 1 otherwise, never 0, so the
        // order is reverse alphabetical by color name.
        crewmates.Sort(delegate (CPlayer c1, CPlayer c2) {
            if (c1.color.ToString().CompareTo(c2.color.ToString()) == 1)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        });
        for (int crewmateIndex = 0; crewmateIndex < crewmates.Count; crewmateIndex++)
        {
            CPlayer crewmate = crewmates[crewmateIndex];
            string crewmateColor = crewmate.color.ToString().ToLower();
            crewmateColor = crewmateColor.Substring(0, 1).ToUpper() + crewmateColor.Substring(1).ToLower();

            if (PlayerManager.instance.Level == 10)
            {
                result += crewmateColor + "\r\n";
            }
            else
            {
                if(crewmate == player)
                {
                    result += crewmate.bottomId + ":";
                    result += crewmate.skinId + ":";
                    result += crewmate.sizeId + ":";
                    result += crewmate.eyeId + ":";
                    result += crewmate.hatId + ":";
                    result += crewmate.colorId + "\r\n";
                }
                else
                {
                    Player_AI ai = playerAIs.Find(x => x.player == crewmate);
                    // Each AI's code is used as its index into activePlayers.
                    CPlayer activePlayer = activePlayers[ai.code];
                    result += activePlayer.bottomId + ":";
                    result += activePlayer.skinId + ":";
                    result += activePlayer.sizeId + ":";
                    result += activePlayer.eyeId + ":";
                    result += activePlayer.hatId + ":";
                    result += activePlayer.colorId + "\r\n";
                }
            }
        }

        // When the human has voted, the last character is cut from the text, which is the
        // newline's line feed.
        if (player.DidVote)
            result = result.Substring(0, result.Length - 1);
        if (player.IsImpostor)
        {
            Crewmates.Remove(player);
        }
        return result;
    }

    /// <summary>
    /// With no impostors left it sets the caller text and tints the hand image. The ejected AI is
    /// marked dead and hidden in its DarkMode callback before the overlay coroutine starts; without
    /// an ejected AI the coroutine starts at once.
    /// </summary>
    private void OnReportingComplete(CPlayer rejectedPlayer)
    {
        if (Impostors.Count == 0)
        {
            mustWaitText.text = "Choose Personality";
            if (rejectedPlayer != null)
                meetingCallerHandImage.color = PlayerManager.instance.ColorMaterials[(int)rejectedPlayer.color].color;
        }

        isDarkMode = false;
        gameOverlay.sprite = null;
        gameOverlay.color = new Color(0, 0, 0, 0);

        if (rejectedPlayer != null && rejectedPlayer != player)
        {
            var ai = playerAIs.Find(x => x.player == rejectedPlayer);
            rejectedPlayer.IsAlive = false;
            ai.DarkMode(() =>
            {
                ai.gameObject.Hide();
                StartCoroutine(EnableLightOverlayBack());
            });
        }
        else
            StartCoroutine(EnableLightOverlayBack());
    }

    /// <summary>
    /// After 0.5 s it places the message at half the width of the win image and sizes its height to
    /// 0.065 per listed line. Five crewmates with no impostors gives (5 + 2) × 0.065 = 0.455. After
    /// 2 s it hides the message and restores the position and height.
    /// </summary>
    IEnumerator EnableLightOverlayBack()
    {
        yield return new WaitForSeconds(0.5f);
        var textPos = afterVoteMessageText.transform;
        var pos = textPos.localPosition;

        var layoutElement = afterVoteMessageText.gameObject.AddComponent<LayoutElement>();
        var y = afterVoteMessageText.rectTransform.sizeDelta.y;
        if (Impostors.Count == 0)
        {
            textPos.localPosition = new Vector3(GameObject.Find("WinBig").GetComponent<Image>().preferredWidth / 2, textPos.localPosition.y, textPos.localPosition.z);
            y = (Crewmates.Count + 2) * 0.065f;
        }
        else
        {
            textPos.localPosition = new Vector3(GameObject.Find("WinSmall").GetComponent<Image>().preferredWidth / 2, textPos.localPosition.y, textPos.localPosition.z);
            y = (Impostors.Count + Crewmates.Count + 3) * 0.065f;
        }

        layoutElement.ignoreLayout = true;
        afterVoteMessageText.rectTransform.sizeDelta = new Vector2(afterVoteMessageText.rectTransform.sizeDelta.x, y);
        yield return new WaitForSeconds(2);
        afterVote.Hide();
        afterVoteMessageText.transform.localPosition = pos;
        Destroy(layoutElement);
        afterVoteMessageText.rectTransform.sizeDelta = new Vector2(afterVoteMessageText.rectTransform.sizeDelta.x, 0.75f);
        var contentHeight = endgamePlayerLine.GetComponent<RectTransform>().sizeDelta.y;
        // Enables vertical scrolling when the end list is taller than its viewport. A 100-unit row
        // with 1 impostor and 4 crewmates needs 100 × 9 × 0.947 = 852.3.
        var neededHeight = contentHeight * (Impostors.Count + Crewmates.Count + 4) * 0.947f;
        var scrollHeight = endgamePlayerLine.parent.parent.GetComponent<RectTransform>().sizeDelta.y;
        if (neededHeight > scrollHeight)
            endgamePlayerLine.parent.parent.GetComponent<ScrollRect>().vertical = true;
        else
            endgamePlayerLine.parent.parent.GetComponent<ScrollRect>().vertical = false;
    }

    /// <summary>
    /// Freezes every AI, stops all three timers and shows the result text. It then grants
    /// experience (level 1 gives 333 for a win, other levels 100), uses up four properties, raises
    /// the level, moves to the next mission, saves, and loads MainMenu after 1 to 4 whole seconds.
    /// </summary>
    private void EndGame(bool isVictory)
    {
        foreach(Player_AI p in GameObject.FindObjectsOfType<Player_AI>())
        {
            p.enabled = false;
            p.DarkMode();
        }
        if (emergencyTimerCoroutine != null)
            StopCoroutine(emergencyTimerCoroutine);
        if (killTimerCoroutine != null)
            StopCoroutine(killTimerCoroutine);
        if (voteTimerCoroutine != null)
            StopCoroutine(voteTimerCoroutine);
        if (isVictory)
            victoryText.Show();
        else
            defeatText.Show();

        if (PlayerManager.instance.Level == 1)
        {
            PlayerManager.instance.TotalExp += isVictory ? 333uL : Constants.LossExpHasPrize;
        }
        else
        {
            PlayerManager.instance.TotalExp += isVictory ? 100uL : Constants.LossExp;
        }

        PlayerManager.instance.UseProperty(DataManager.POTIONEM);
        PlayerManager.instance.UseProperty(DataManager.REZULTAT);
        PlayerManager.instance.UseProperty(DataManager.ABANDON);
        PlayerManager.instance.UseProperty(DataManager.TOURIST);

        PlayerManager.instance.Level += 1;

        //Join Action Reward
        if (PlayerManager.instance.IsJoinedActionReward)
        {
            PlayerManager.instance.AddGachaTicket(1);
        }
        // The mission index always advances and is saved, but a mission is added only while the
        // index is still inside Constants.Missions.
        DataManager.Instance.missionIndex++;
        if (DataManager.Instance.missionIndex < Constants.Missions.Length)
        {
            DataManager.Instance.addMission(Constants.Missions[DataManager.Instance.missionIndex]);
        }
        Shared.Instance.Save(SharedData.CURRENT_MISSION_INDEX, DataManager.Instance.missionIndex);

        AChatbox.Instance.AddTextToBox("Show Match Complete and Total Exp", Constants.MessageType.Game);
        StartCoroutine(ShowMessageFx("Level up"));

        DOVirtual.DelayedCall(Random.Range(1, 5), () => SceneManager.LoadScene("MainMenu"));
    }

    [ContextMenu("ShowRateDialog")]
    void ShowRateDialog()
    {
        if (rateDialog != null)
        {
            rateDialog.Show();
        }
    }

    /// <summary>
    /// Shows a message on the shared MessageCt panel for 3 seconds, hiding it first so a new
    /// message replaces the one on screen.
    /// </summary>
    IEnumerator ShowMessageFx(string message)
    {
        var panel = GameObject.Find("MessageCt").transform;
        var text = panel.Find("MessageText").GetComponent<Text>();
        text.text = message;
        // hide the panel if it is already active.
        if (panel.gameObject.activeInHierarchy)
        {
            BaseController.debugLog("message: " + message + ", hide panel because panel is already active in hierarchy");
            panel.gameObject.Hide();
        }
        BaseController.debugLog("come here ------------- 4");
        AudioClip surpriseAudio = Resources.Load<AudioClip>("SFXs/sfx_surprise");
        SoundManager.Instance.PlaySound(surpriseAudio);
        panel.gameObject.Show();
        BaseController.debugLog("message: " + message + ", Start --------- start");
        yield return new WaitForSeconds(3);
        panel.gameObject.Hide();
    }

    /// <summary>
    /// Adds a small avatar under the parent at unit scale, tilted -12 degrees, using the given
    /// material.
    /// </summary>
    public void AddSmallAvatar(Transform parent, Material material)
    {
        BaseController.debugLog("transform name: " + parent.name);
        var avatar = Instantiate(smallAvatarPrefab);
        avatar.transform.parent = parent;
        avatar.transform.localScale = Vector3.one;
        avatar.transform.localRotation = Quaternion.Euler(0, 0, -12);
        avatar.material = material;
        avatar.Show();
    }

    /// <summary>
    /// Reveals one vote item per color that got a positive count, in shuffled order, one per
    /// second, then waits 3 s and calls onComplete.
    /// </summary>
    public IEnumerator ShowVoteResult(Action onComplete)
    {
        List<int> voteEnableImageIndices = new List<int>();

        for (int i = 0; i < voteResult.Count; i++)
        {
            if (voteResult[i] > 0)
                voteEnableImageIndices.Add(i);
        }

        // When the only color with votes is the human's own, the grid becomes a single row. With
        // one entry the cell size is 100, so the cells are 90×90 with 10 spacing.
        if (voteEnableImageIndices.Count == 1 && (int)player.color == voteEnableImageIndices[0])
        {
            var gridLayoutComponent = voteItemGrid.GetComponent<GridLayoutGroup>();
            //1 row
            var cellSize = voteEnableImageIndices.Count >= 7 ? 74f : 100f;
            gridLayoutComponent.cellSize = new Vector2(cellSize * 0.9f, cellSize * 0.9f);
            gridLayoutComponent.spacing = new Vector3(gridLayoutComponent.cellSize.x / 9f, 0, 0);
            gridLayoutComponent.constraintCount = voteEnableImageIndices.Count;
        }

        voteEnableImageIndices.Shuffle();
        for (int i = 0; i < voteItems.Count && i < voteEnableImageIndices.Count; i++)
        {
            var parent = voteItems[i].transform.parent;
            var gridLayoutComponent = parent.GetComponent<GridLayoutGroup>();
            // The grid is searched on the item's parent and up to two more ancestors.
            if (gridLayoutComponent == null)
                gridLayoutComponent = parent.parent.GetComponent<GridLayoutGroup>();
            if (gridLayoutComponent == null)
                gridLayoutComponent = parent.parent.parent.GetComponent<GridLayoutGroup>();

            yield return new WaitForSeconds(1);
            var index = voteEnableImageIndices[i];

            var circle = voteItems[i].transform.GetChild(1).GetChild(1).GetComponent<Image>();

            CPlayer p = activePlayers.Find(x => (int)x.color == index);
            voteItems[i].SetColor(p);
            circle.material = Instantiate(PlayerManager.instance.ColorMaterials[(int)p.color]);
            circle.gameObject.Show();

            if (PlayerManager.instance.Level == 120 && discussing)
            {
                circle.transform.parent.GetChild(2).gameObject.SetActive(false);
                circle.transform.parent.GetChild(0).gameObject.SetActive(false);
                circle.transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(false);
            }

            // A voted item's bar is lowered by cellSize.x × votes × 0.013 and is 45 tall per vote:
            // 90-wide cells and 2 votes give a drop of 2.34 and a height of 90.
            if (voteResult[index] >= 1)
            {
                AudioClip voteAudio = Resources.Load<AudioClip>("SFXs/sfx_vote");
                SoundManager.Instance.PlaySound(voteAudio);
                var y = voteItems[i].fullArea.position.y;
                float loweredY = y - gridLayoutComponent.cellSize.x * voteResult[index] * 0.013f;
                var position = voteItems[i].fullArea.position;
                if (loweredY < y)
                    position.y = loweredY;
                else
                    position.y = y;
                voteItems[i].fullArea.position = position;
                voteItems[i].fullArea.GetComponent<RectTransform>().sizeDelta = new Vector2(52, voteResult[index] * 45);
            }
            else
            {
                // An item with no votes gets a fixed empty bar: a drop of 90 × 12 × 0.0425 = 45.9
                // for 90-wide cells, and a height of 450.
                SoundManager.Instance.PlaySound(Constants.EMPTY_VOTE);
                var y = voteItems[i].emptyArea.position.y;
                float loweredY = y - gridLayoutComponent.cellSize.x * 12 * 0.0425f;
                var position = voteItems[i].emptyArea.position;
                if (loweredY < y)
                    position.y = loweredY;
                else
                    position.y = y;
                voteItems[i].emptyArea.position = position;
                voteItems[i].emptyArea.GetComponent<RectTransform>().sizeDelta = new Vector2(52, 450);
            }
            var colorEditor = voteItems[i].transform.GetChild(2).GetChild(0).GetComponent<MaterialPropertyEditor>();
            colorEditor.material = voteItems[i].fullArea.GetComponent<Image>().material;
            colorEditor.UpdateMaterial();
            voteItems[i].gameObject.Show();

            if (colorEditor.isActiveAndEnabled)
                colorEditor.SetColor("_BackCol");

        }
        yield return new WaitForSeconds(3);
        onComplete();
    }

    public void OnReplayClick()
    {
    }

    /// <summary>
    /// Seven slots, with the impostor value in the last one and zeros elsewhere.
    /// </summary>
    public List<float> GetVoteResult(float impostorValue)
    {
        return new List<float>() { 0, 0, 0, 0, 0, 0, impostorValue };
    }

    /// <summary>
    /// Only logs, and only when the human skipped the mission while more than one crewmate is
    /// alive.
    /// </summary>
    public void OnQuitClick()
    {
        if (player.missionSkipped && Crewmates.Count > 1)
        {
            BaseController.debugLog("Missioon skipped");
        }
    }

    public void OnStayTask(Task task)
    {
    }

    /// <summary>
    /// Clears the current task and shows the received notification. An emergency task sets the
    /// human back to idle; any other task hides the mission.
    /// </summary>
    public void OnExitTask(Task task)
    {
        currentTask = Task.None;
        AReceivedNotiScreen.Instance.ActiveReceivedNotification();
        switch (task)
        {
            case Task.Emergency:
                player.SetAnimationState(PlayerAnimation.State.Idle);
                break;
            default:
                player.MissionHide();
                break;
        }
    }

    public void OnUseClick()
    {
    }

    /// <summary>
    /// Brings the dialog to the front and shows the meetings left. A preview child is marked as
    /// existing only if the human is an impostor, at least two impostors are alive and its index is
    /// below the impostor count, so with 2 impostors that is the first two children.
    /// </summary>
    public void OpenEmergencyDialog()
    {
        emergencyDialog.Show();
        emergencyDialog.transform.SetAsLastSibling();
        emergencyBoxOpen.Show();
        emergencyBoxClose.Hide();

        string meetingLeftString = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_MEETING_LEFT);
        meetingLeftText.text = meetingLeftString + " " + EmergencyMeetingsLeft;
        var isImpostor = player.IsImpostor;
        foreach (Transform child in emergencyDialogContent)
        {
            child.GetComponent<PlayerPreview>().SetExist(isImpostor && Impostors.Count >= 2 && child.GetSiblingIndex() < Impostors.Count);
        }

        UpdateEmergencyUI();
    }

    /// <summary>
    /// Clears the spawner's animation list; only a crewmate human gets the use button back.
    /// </summary>
    public void CloseEmergencyDialog()
    {
        AvatarSpawner.Instance.anims.Clear();
        emergencyDialog.Hide();
        if (!player.IsImpostor)
            useButton.interactable = true;
    }

    /// <summary>
    /// Picks one of three states. A nonzero cooldown shows the wait, and a negative one shows
    /// "Unavailable". Otherwise meetings left (negative means unlimited) enable the button unless a
    /// meeting, a speed-up or the caller image is active. Otherwise it shows that no calls remain.
    /// </summary>
    private void UpdateEmergencyUI()
    {
        if (emergencyCooldown != 0)
        {
            emergencyButton.interactable = false;
            mustWaitText.gameObject.Show();
            mustWaitTimerText.gameObject.Show();
            callLeftText.gameObject.Hide();
            mustWaitTimerText.text = emergencyCooldown < 0 ? "Unavailable" : emergencyCooldown.ToString();
        }
        else if (EmergencyMeetings != 0)
        {
            string callLeftString = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_CALL_LEFT) + " ({0})";
            emergencyButton.interactable = !(discussing || speedingUp || meetingCallerImage.IsShowing());
            mustWaitText.gameObject.Hide();
            mustWaitTimerText.gameObject.Hide();
            callLeftText.gameObject.Show();
            callLeftText.text = string.Format(callLeftString, EmergencyMeetingsLeft);
        }

        else
        {
            emergencyButton.interactable = false;
            mustWaitText.gameObject.Hide();
            mustWaitTimerText.gameObject.Hide();
            callLeftText.gameObject.Show();

            string noMoreCallString = LocalizationManager.instance.GetLocalizedValue(Shared.LANG_NO_MORE_CALLS);
            callLeftText.text = noMoreCallString;
        }
    }

    /// <summary>
    /// Shows ads, then calls the meeting as the human, which uses up one meeting when the count is
    /// positive.
    /// </summary>
    public void CallEmergencyClick()
    {
        VideoAd.GetInstance().ShowVideoAd(null);
        DataManager.Instance.ShowAds(500);
        CallEmergency(player);
    }

    /// <summary>
    /// Counts down once per second and refreshes the UI on each tick down to 0. Starting at 15
    /// gives refreshes at 14 through 0; a start of 0 or less never refreshes it.
    /// </summary>
    IEnumerator SetEmergencyTimer(int time)
    {
        emergencyCooldown = time;
        while (emergencyCooldown > 0)
        {
            yield return new WaitForSeconds(1);
            emergencyCooldown--;
            if (emergencyCooldown >= 0)
            {
                UpdateEmergencyUI();
            }
        }
    }

    #region PLAYERCONTROLISTS/BotMurderers

    /// <summary>
    /// In the killer AI's DarkMode callback it maps the victim player to its AI and resets that
    /// player to alive and not dead, then runs the human's Kill path. That path also restarts the
    /// human's kill cooldown.
    /// </summary>
    public void BotKill(Player_AI ai, CPlayer victim)
    {
        ai.DarkMode(() =>
        {
            this.victim = playerAIs.Find(x => x.player == victim);
            if (this.victim == null)
            {
                return;
            }
            this.victim.player.IsAlive = true;
            this.victim.player.IsDead = false;
            Kill();
        });
    }

    #endregion
    #region Player Control
    /// <summary>
    /// Destroys every player except the human, along with any stick transforms, stops the timers
    /// and fades in an end overlay: alpha 0.4 on victory, 0.6 on defeat.
    /// </summary>
    private void OnComplete(bool isVictory)
    {
        AChatbox.Instance.AddTextToBox("Show match complete" + isVictory, Constants.MessageType.Game);
        foreach (var p in activePlayers)
        {
            if(p != player)
            {
                if (p.moveStatus != null && p.moveStatus.stickTransform != null)
                    Destroy(p.moveStatus.stickTransform.gameObject);
                Destroy(p.gameObject);
            }
        }
        if (emergencyTimerCoroutine != null)
            StopCoroutine(emergencyTimerCoroutine);
        if (killTimerCoroutine != null)
            StopCoroutine(killTimerCoroutine);
        if (voteTimerCoroutine != null)
            StopCoroutine(voteTimerCoroutine);
        endOverlay.color = new Color(0, 0, 0, isVictory ? 0.4f : 0.6f);
        endOverlay.gameObject.AddComponent<UIFade>().FadeIn(3);
        if (isVictory)
            victoryLightBack.Show();
        else
            defeatLightBack.Show();
    }
    #endregion

    #region Chat functions
    /// <summary>
    /// Opens chat and questions, locks reporting and use, and activates vote_dialog under Canvas if
    /// it exists.
    /// </summary>
    public void OnChatButtonClick()
    {
        reportButton.interactable = false;
        useButton.interactable = false;
        chat.Show();
        questionScreen.Show();

        var voteDialog = GameObject.Find("Canvas").transform.Find("vote_dialog");
        if (voteDialog != null)
        {
            voteDialog.gameObject.SetActive(true);
        }
    }

    public void OpenChat()
    {
        chat.Show();
    }

    /// <summary>
    /// Undoes OnChatButtonClick: kill and vent stay off, use returns only for a crewmate human, and
    /// vote_dialog is deactivated.
    /// </summary>
    public void CloseChat()
    {
        chat.Hide();
        currentTask = Task.None;
        questionScreen.Hide();
        killButton.interactable = false;
        ventButton.interactable = false;
        if (!player.IsImpostor)
            useButton.interactable = true;
        var voteDialog = GameObject.Find("Canvas").transform.Find("vote_dialog");
        if (voteDialog != null)
        {
            voteDialog.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Empty input is ignored; SendChatMessage clears the field after a send.
    /// </summary>
    public void OnPlayerSendMessage()
    {
        string message = messageInputField.text;
        if (string.IsNullOrEmpty(message))
            return;
        SendChatMessage(player, message);
    }
    public void SendChatMessage(CPlayer sender, string message)
    {
        messageInputField.text = "";
        AddChatMessage(sender, message);
    }

    /// <summary>
    /// The human's messages use their own prefab. Each message updates lastSendTime and the unread
    /// marker.
    /// </summary>
    private void AddChatMessage(CPlayer sender, string message)
    {
        var item = Instantiate(sender == player ? playerChatItemPrefab : chatItemPrefab, chatContent.transform);
        item.SetPlayer(sender);
        item.SetMessage(message);
        lastSendTime = Time.time;
        updateChatNotification();
    }

    private void updateChatNotification()
    {
        // The unread marker shows only while the chat is closed and holds at least one message.
        chatNotification.SetActive(!chat.activeSelf && chatContent.transform.childCount > 0);
    }

    private string GetArea(Vector3 position)
    {
        // Returns the name of the first area collider that contains the point, or "empty area" if
        // none does.
        var area = areaColliders.ToList().Find(x => x.OverlapPoint(position));
        if (area == null)
            return "empty area";
        return area.name;
    }
    #endregion

    #region Question
    /// <summary>
    /// The question counter that OnAskQuestion increments; the latest question view is checked
    /// against it.
    /// </summary>
    public int NumAskedQuestions { get; set; }
    /// <summary>
    /// Highlights chat even when it then returns during a meeting or speed-up. Otherwise it counts
    /// the question, works out the human's own answer and prepares the question view.
    /// questionAnswerPrepared records whether a view was found.
    /// </summary>
    public void OnAskQuestion(int index)
    {
        chatButton.imageComponent.color = new Color(102f / 255, 1f, 102f / 255);
        chatNotification.Show();
        if (speedingUp || discussing)
            return;
        voteSpeedupButton.Show();

        NumAskedQuestions++;
        var qd = questionDatas[index];
        var question = qd.question;
        var selfAnswer = PlayerManager.instance.AnswerQuestion(question, player.colorId);
        var sender = player;
        var texts = PlayerManager.instance.GetAnswerStrings(sender.color.ToString());
        QuestionView questionView = null;

        // Stops at the first child of the question screen that has a QuestionView.
        for (int i = 0; i < questionScreen.transform.childCount; i++)
        {
            questionView = questionScreen.transform.GetChild(i).gameObject.GetComponent<QuestionView>();
            if (questionView == null)
            {
                continue;
            }
            else
            {
                break;
            }
        }

        var questionPanel = questionScreen.transform.GetChild(questionScreen.transform.childCount - 1);
        qd.questionView = questionPanel.transform.GetChild(questionPanel.transform.childCount - 1).gameObject.GetComponent<QuestionView>();
        if (questionView != null)
        {
            qd.questionView.InitQuestionItem(answerView =>
            {
                var viewIndex = questionView.index;
                // Only the most recently asked question's view gets the check mark for the human's
                // answer.
                if (viewIndex != NumAskedQuestions - 1)
                    return;
                switch (selfAnswer)
                {
                    case Constants.AssertCrewMate:
                        answerView.statusLeft.sprite = Resources.Load<Sprite>("ImageAssets/button_check");
                        break;
                    case Constants.MessageOnly:
                        answerView.statusMiddle.sprite = Resources.Load<Sprite>("ImageAssets/button_check");
                        break;
                    case Constants.AssertImpostor:
                        answerView.statusRight.sprite = Resources.Load<Sprite>("ImageAssets/button_check");
                        break;
                }
            }, () =>
            {
                // Three seconds after answering, the screen closes, the question is posted and it
                // is queued with its question line, so StartChatting routes it through the AI
                // answer logic.
                DOVirtual.DelayedCall(3, () =>
                {
                    questionScreen.Hide();
                    currentTask = Task.None;
                    chatButton.imageComponent.color = new Color(48f / 255, 74f / 255, 70f / 255);
                    chatNotification.Hide();
                    SendChatMessage(sender, question);
                    chatDatas.Add(new ChatData(sender, question) { ql = QuestionLine.All[index] });
                });
            });
            if (questionView != null)
            {
                questionView.InitByQuestionData(index, qd.playerIndex, qd.question, texts, Constants.questionAssertColor);
            }

            questionAnswerPrepared = true;
        }
        else
        {
            questionAnswerPrepared = false;
        }
    }

    /// <summary>
    /// One-shot speed-up: each AI whose speedUp is -1 votes after a random delay up to 0.8 s per
    /// unit of distance from report_center, so an AI 5 units away votes within 4 s.
    /// </summary>
    public void VoteSpeedUpClick()
    {
        voteSpeedupButton.Hide();
        speedingUp = true;
        foreach (var ai in playerAIs)
        {
            if (ai.speedUp == -1)
            {
                var distance = Vector3.Distance(GameObject.Find("report_center").transform.position, ai.transform.position);
                var timePerDistance = 0.8f;
                ai.ProceedVote(Random.Range(0f, timePerDistance * distance));
            }
        }
    }

    #endregion
}
