/*
 * These tests play a match through scripted text commands, then check the printed "show" lines and
 * the live controller state. Run opens GameScene directly on fresh prefs. Impostor goes through
 * MainMenu via Play.Customize, picks the impostor role and starts, so its own commands begin 0.02
 * seconds into the match. Play.More carries on the session the last call left running, and Game
 * reads whatever match ran most recently.
 */
using System.Linq;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Each call gets its own new prefs directory, filled from space-separated Name=value pairs.
    /// </summary>
    static string Run(string prefs, params string[] commands) => Play.Run("GameScene", Play.NewPrefs(prefs), commands);

    static string Impostor(string prefs, params string[] commands)
    {
        // Customize already prepends "wait 0.6" and "click GameTab", so these three steps choose
        // the role and start the match before the caller's commands run.
        return Play.Customize(prefs, new[] { "click ImpostorRole", "click Start", "wait 0.02" }.Concat(commands).ToArray());
    }

    /// <summary>
    /// Read at each access, so an assert after a second Run or Customize in the same test sees the
    /// newer match.
    /// </summary>
    static AGameController Game => AGameController.instance;

    [Fact]
    public void MatchStartsWithTheCustomizedPlayersOnTheirPointsAndTheCameraOnThePlayer()
    {
        // Six players with one impostor; the started player is expected to be a crewmate here.
        var output = Run("NumPlayers=6 NumImpostors=1", "show Player(Clone)", "show Main Camera", "show Missions", "show OneImpostor", "show VentButton", "show ReportButton");
        Assert.Contains("Player(Clone) active=True pos=(1.50, 0.00, 0.00)", output);
        Assert.Contains("Main Camera active=True pos=(1.50, 0.00, -10.00)", output);
        Assert.Contains("OneImpostor active=False", output);
        Assert.Contains("sprite=vent_off interactable=False", output);
        // The report button is shown but not interactable while no body is around; compare the
        // interactable=True state after a kill.
        Assert.Contains("ReportButton active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(1.000, 1.000, 1.000, 1.000) sprite=none interactable=False", output);
        // Six distinct color ids means no two players share a color.
        Assert.Equal(6, Game.activePlayers.Select(p => p.colorId).Distinct().Count());
        // Each player stands on the playerLine child indexed by its color, so the spawn point
        // follows the color.
        Assert.All(Game.activePlayers, p => Assert.Equal(Game.playerLine.GetChild((int)p.color).position, p.transform.position));
        Assert.Single(Game.Impostors);
        Assert.False(Game.player.IsImpostor);
        // Of the player's missions, exactly one object is active at the start.
        Assert.Single(Game.player.missions, m => m.gameObject.activeSelf);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ImpostorSeesTheIntroAndTheKillCooldownRunningFromTheStart()
    {
        // Half a second into the match the kill countdown label still reads the full "10".
        var output = Impostor("KillCooldown=10", "wait 0.5", "show OneImpostor", "show TwoImpostors", "show LightBackImpostor", "show KillCoolDown");
        Assert.Contains("TwoImpostors active=True", output);
        Assert.Contains("LightBackImpostor active=True", output);
        Assert.Contains("KillCoolDown active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"10\"", output);
        Assert.True(Game.player.IsImpostor);
    }

    [Fact]
    public void AnalogStickMovesThePlayerAtTheCustomizedSpeedWithTheWalkSound()
    {
        // Ten rightward drags then one small downward drag move player and camera together to
        // (2.00, -0.02). The camera keeps z at -10.
        var output = Run("PlayerSpeed=2.5", new[] { "wait 0.5" }.Concat(Play.Rep("drag AnalogStick 40 0", 10)).Concat(new[] { "drag AnalogStick 0 -20", "wait 0.5", "show Player(Clone)", "show Main Camera" }).ToArray());
        Assert.Contains("Play sound: SFXs/sfx_walk", output);
        Assert.Contains("Stop sound: SFXs/sfx_walk", output);
        Assert.Contains("Player(Clone) active=True pos=(2.00, -0.02, 0.00)", output);
        Assert.Contains("Main Camera active=True pos=(2.00, -0.02, -10.00)", output);
        output = Play.More("drag AnalogStick 40 0");
        // A fresh drag after the walk has stopped must start the walk sound again, so its last
        // Play comes after the last Stop.
        Assert.True(output.LastIndexOf("Play sound: SFXs/sfx_walk") > output.LastIndexOf("Stop sound: SFXs/sfx_walk"));
        // With no further input the walk sound stops within 0.1 seconds.
        Assert.Contains("Stop sound: SFXs/sfx_walk", Play.More("wait 0.1"));
    }

    [Fact]
    public void OtherPlayersWalkToTheirTasksThenToTheEmergencyButton()
    {
        // Snapshots at about 0.5, 8.5 and 20.5 seconds. The first two differ because the AIs are
        // walking to tasks. By the third they stand at the origin, where the emergency button is.
        var output = Run("", "wait 0.5", "show Player_AI(Clone)", "wait 8", "show Player_AI(Clone)", "wait 12", "show Player_AI(Clone)");
        var lines = output.Split('\n').Where(l => l.StartsWith("Player_AI")).ToArray();
        Assert.Equal(3, lines.Length);
        Assert.NotEqual(lines[0], lines[1]);
        Assert.Contains("pos=(0.00, 0.00, 0.00)", lines[2]);
        Assert.All(Game.playerAIs, ai => Assert.Equal(BaseController.emergencyButton.transform.position, ai.transform.position));
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void AnOtherPlayerAtATaskTakesThatTask()
    {
        Run("NumPlayers=4", "wait 5");
        // Five seconds in, at least one AI's task is a TaskTrigger whose position equals the AI's
        // own.
        Assert.Contains(Game.playerAIs, ai => ai.task is TaskTrigger task && task.transform.position == ai.transform.position);
    }

    [Fact]
    public void KillNeedsTheCooldownOverAndACrewmateInReach()
    {
        // A click at 3 seconds with a 10-second cooldown does nothing and the label reads "7". At
        // about 10.5 seconds the button is interactable but shows kill_off, and a click kills
        // nobody.
        var output = Impostor("KillCooldown=10 NumPlayers=6", "wait 3", "click KillButton", "show KillCoolDown", "wait 7.5", "show KillButton", "click KillButton", "wait 0.1");
        Assert.Contains("text=\"7\"", output);
        Assert.Contains("sprite=kill_off interactable=True", output);
        Assert.DoesNotContain("murdered", output);
        // The crewmate count staying at 4 confirms no kill happened.
        Assert.Equal(4, Game.Crewmates.Count);
    }

    [Fact]
    public void KillingACrewmateLeavesABodyRestartsTheCooldownAndLetsTheBodyBeReported()
    {
        // At about 19.5 seconds kill_on shows a crewmate in reach. After the kill the cooldown
        // restarts at "10", the kill button stays kill_on but is not interactable, and the report
        // button becomes interactable.
        var output = Impostor("KillCooldown=10 VoteTime2=0", "wait 19.5", "show KillButton", "click KillButton", "wait 0.1", "show KillCoolDown", "show KillButton", "show ReportButton");
        Assert.Contains("sprite=kill_on interactable=True", output);
        Assert.Contains("was murdered", output);
        Assert.Contains("KillCoolDown active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"10\"", output);
        Assert.Contains("sprite=kill_on interactable=False", output);
        Assert.Contains("sprite=none interactable=True", output);
        Assert.Equal(7, Game.Crewmates.Count);
        // Exactly one dead AI, and its body remains active in the scene.
        var body = Assert.Single(Game.deadAIs);
        Assert.True(body.gameObject.activeInHierarchy);
        Assert.DoesNotContain("Exception", output);
        // Reporting the body starts a meeting; one second later the vote timer reads 00:29, and
        // the report button is disabled again.
        output = Play.More("click ReportButton", "wait 1", "show VoteTime", "show ReportButton");
        Assert.Contains("Start meeting", output);
        Assert.Contains("text=\"00:29\"", output);
        Assert.Contains("sprite=none interactable=False", output);
    }

    [Fact]
    public void VentTakesTheImpostorToTheNeighbourVentAndTheArrowOnToAnother()
    {
        // At spawn the impostor is already by a vent, so the vent button is enabled.
        Assert.Contains("VentButton active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(1.000, 1.000, 1.000, 1.000) sprite=vent_on interactable=True", Impostor("", "show VentButton"));
        // Venting moves the player to the neighbouring vent at (-6, 5), and the arrow then moves
        // them on to (5, -6).
        Assert.Contains("Player(Clone) active=True pos=(-6.00, 5.00, 0.00)", Play.More("click VentButton", "show Player(Clone)"));
        Assert.Contains("Player(Clone) active=True pos=(5.00, -6.00, 0.00)", Play.More("click Arrow", "show Player(Clone)"));
    }

    [Fact]
    public void NoVentNearNoVenting()
    {
        // Five leftward drags take the player from 1.50 to 1.38, out of vent range. The disabled
        // vent button then leaves the position unchanged.
        var output = Impostor("", Play.Rep("drag AnalogStick -40 0", 5).Concat(new[] { "show VentButton", "click VentButton", "show Player(Clone)" }).ToArray());
        Assert.Contains("sprite=vent_off interactable=False", output);
        Assert.Contains("Player(Clone) active=True pos=(1.38, 0.00, 0.00)", output);
    }

    [Fact]
    public void EmergencyDialogWaitsForTheCooldownThenCallsAMeeting()
    {
        // With a 3-second cooldown, opening the dialog at 1 second shows "2" and a disabled
        // button. Closing hides the dialog.
        var output = Run("EmergencyCooldown=3", "wait 1", "click UseButton", "show MustWaitTimer", "show EmergencyButton", "click CloseButton", "show EmergencyDialog");
        Assert.Contains("MustWaitTimer active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"2\"", output);
        Assert.Contains("EmergencyButton active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(1.000, 1.000, 1.000, 1.000) sprite=none interactable=False", output);
        Assert.Contains("EmergencyDialog active=False", output);
        // After the cooldown the counters read one meeting left. Calling shows a video ad, starts
        // a meeting, and the timer reads 00:59 a second later.
        output = Play.More("wait 2.5", "click UseButton", "show MeetingLeft", "show CallLeft", "click EmergencyButton", "wait 1", "show VoteTime");
        Assert.Contains("text=\"Meetings left: 1\"", output);
        Assert.Contains("text=\"Calls left (1)\"", output);
        Assert.Contains("Ad shown: video", output);
        Assert.Contains("Start meeting", output);
        Assert.Contains("text=\"00:59\"", output);
    }

    [Fact]
    public void NoMeetingsLeftNoEmergencyCall()
    {
        // With zero meetings allowed, the dialog says so, the button is disabled and no meeting
        // starts even when clicked.
        var output = Run("EmergencyMeetings=0 EmergencyCooldown=0", "click UseButton", "show CallLeft", "show EmergencyButton", "click EmergencyButton", "wait 1");
        Assert.Contains("text=\"No more emergency calls\"", output);
        Assert.Contains("sprite=none interactable=False", output);
        Assert.DoesNotContain("Start meeting", output);
    }

    [Fact]
    public void AnImpostorPlayerIsOneOfTheCustomizedImpostors()
    {
        // The intro shows OneImpostor, and in the use screen the Impostor0 entry under Content is
        // inactive.
        var output = Impostor("NumPlayers=6 NumImpostors=1", "wait 0.5", "show OneImpostor", "click UseButton", "show Content/Impostor0");
        Assert.Contains("OneImpostor active=True", output);
        Assert.Contains("Impostor0 active=False", output);
        Assert.Single(Game.Impostors);
    }

    [Fact]
    public void TheCrewmatesCallsAreCountedAndMinusOneReadsAsUnlimitedAndUnavailable()
    {
        // Calls once, closes, then reopens the dialog to read the counters after that call.
        string[] callTwice = { "click UseButton", "click EmergencyButton", "click CloseButton", "click UseButton", "show MeetingLeft", "show CallLeft" };
        Assert.Contains("text=\"No more emergency calls\"", Run("EmergencyMeetings=1 EmergencyCooldown=0", callTwice));
        // -1 meetings is shown as Unlimited in both counters.
        var output = Run("EmergencyMeetings=-1 EmergencyCooldown=0", callTwice);
        Assert.Contains("text=\"Meetings left: Unlimited\"", output);
        Assert.Contains("text=\"Calls left (Unlimited)\"", output);
        // A cooldown of -1 shows "Unavailable", and clicking the button starts no meeting.
        output = Run("EmergencyCooldown=-1", "wait 0.1", "click UseButton", "show MustWaitTimer", "click EmergencyButton", "wait 1");
        Assert.Contains("text=\"Unavailable\"", output);
        Assert.DoesNotContain("Start meeting", output);
    }

    [Fact]
    public void VentingIsSeenByTheNearestCrewmateAndWalkingOffLeavesTheVent()
    {
        // The drag during venting moves the player to -5.98 near the first vent, and the arrow no
        // longer moves them. After the meeting's 32 seconds, the chat holds exactly one ChatItem.
        var output = Impostor("EmergencyCooldown=0 VoteTime2=0", "wait 0.5", "click VentButton", "drag AnalogStick 40 0", "click Arrow", "show Player(Clone)", "wait 0.1", "click UseButton", "click EmergencyButton", "wait 32", "show ChatContent");
        Assert.Contains("Player(Clone) active=True pos=(-5.98, 5.00, 0.00)", output);
        Assert.Contains("children=[ChatItem(Clone)]", output);
    }

    [Fact]
    public void ClosingTheChatGivesACrewmateTheUseButtonBack()
    {
        // After opening and closing the chat, the use button still reaches the emergency dialog
        // and starts a meeting.
        Assert.Contains("Start meeting", Run("EmergencyCooldown=0", "click ChatButton", "click CloseChat", "click UseButton", "click EmergencyButton"));
    }
}
