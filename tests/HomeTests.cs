/*
 * Plays the MainMenu and LobbyScene scenes through Play and checks the customize screen, the
 * settings it saves and the players it spawns. Assertions search Play's output text. Label picks
 * the single line for one named object, so a value is tied to that object, and Ais counts
 * Player_AI objects in the scene, which here is one fewer than the player count. Play.Customize
 * takes a prefs string and commands for tests that start on the customize screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// Single fails the test when no line, or more than one line, starts with the name followed by
    /// " active".
    /// </summary>
    static string Label(string output, string name) => output.Split('\n').Single(l => l.StartsWith(name + " active"));

    static int Ais() => Object.FindObjectsOfType<Player_AI>().Length;

    [Fact]
    public void HomeScreenPlaysMusicOpensCustomizeAndItsButtonsReachTheirResults()
    {
        // Music starts and Customize is still closed 0.4 s in. The next check expects it open 0.1
        // s later.
        var start = Play.Run("MainMenu", Play.NewPrefs(), "wait 0.4", "show Customize", "show LeaderboardPanel");
        Assert.Contains("Play music: menu", start);
        Assert.Contains("Customize active=False", start);
        Assert.Contains("LeaderboardPanel active=False", start);
        Assert.Contains("Customize active=True", Play.More("wait 0.1", "show Customize"));
        Assert.Contains("RoleSelect active=True", Play.More("click Customize/Close", "click Play", "wait 0.5", "show RoleSelect"));
        Assert.Contains("Customize active=True", Play.More("click Impostor", "show Customize"));
        Assert.Contains("Customize active=True", Play.More("click Customize/Close", "click Crewmate", "show Customize"));
        Assert.Contains("Store active=True", Play.More("click Buy", "show Store"));
        Assert.Contains("Ad shown: rewarded", Play.More("click Tip"));
        // The BrainTest button must load the other scene between 0.2 and 0.3 s after the click:
        // there is no load by 0.2 s and there is one by 0.3 s.
        Assert.DoesNotContain("LoadScene", Play.More("click BrainTest", "wait 0.2"));
        Assert.Contains("LoadScene: BrainTest_MainMenu", Play.More("wait 0.1"));
    }

    [Fact]
    public void CustomizeStartsFromSavedPrefsAndSetsTabsColourHatEjectsAndRole()
    {
        // NumPlayers=6 gives five AIs. A saved VoteTime2 of 0 shows 30, the lowest vote time
        // listed in EachSettingStaysWithinItsClamps.
        var start = Play.Run("MainMenu", Play.NewPrefs("NumPlayers=6 KillCooldown=45 VoteTime2=0"), "wait 0.6", "show NumPlayers", "show KillCooldown", "show VoteTime", "show ConfirmEjects");
        Assert.Contains("NumPlayers active=False pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"6\"", start);
        Assert.Contains("text=\"45\"", start);
        Assert.Contains("text=\"30\"", start);
        Assert.Contains("sprite=CheckBoxOn", start);
        Assert.Equal(5, Ais());
        var tabs = Play.More("click HatsTab", "show Hats", "show Colors", "show HatsTab");
        Assert.Contains("Hats active=True", tabs);
        Assert.Contains("Colors active=False", tabs);
        Assert.Contains("HatsTab active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(0.000, 1.000, 0.000, 1.000)", tabs);
        // Choosing hat 3 sets the preview sprite and also closes Customize, so Play and Crewmate
        // reopen it before the colour tab is used.
        var hat = Play.More("click HatButton3", "show Preview/HatFront", "show Customize");
        Assert.Contains("HatFront active=False pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(1.000, 1.000, 1.000, 1.000) sprite=Hat3", hat);
        Assert.Contains("Customize active=False", hat);
        var colour = Play.More("click Play", "click Crewmate", "click ColorsTab", "click ColorContent/Green", "show ColorContent/Green/Border", "show ColorContent/Red/Border");
        Assert.Contains("Border active=True", colour);
        Assert.Contains("Border active=False", colour);
        // ConfirmEjects starts checked, and one click unchecks it. The impostor role shows its
        // icon and tints its label (0.8, 0, 0); the crewmate role hides that icon and turns the
        // label white again.
        var game = Play.More("click GameTab", "click ConfirmEjects", "show ConfirmEjects", "click ImpostorRole", "show ImpostorRole/Icon", "show ImpostorRole/Label");
        Assert.Contains("sprite=CheckBoxOff", game);
        Assert.Contains("Icon active=True", game);
        Assert.Contains("color=RGBA(0.800, 0.000, 0.000, 1.000)", game);
        var crew = Play.More("click CrewmateRole", "show ImpostorRole/Icon", "show ImpostorRole/Label");
        Assert.Contains("Icon active=False", crew);
        Assert.Contains("color=RGBA(1.000, 1.000, 1.000, 1.000)", crew);
    }

    [Fact]
    public void EachSettingStaysWithinItsClamps()
    {
        string[] names = { "PlayerSpeed", "KillCooldown", "EmergencyMeetings", "EmergencyCooldown", "VoteTime", "NumImpostors", "NumPlayers" };
        // Sixty clicks are enough to reach either end of every range. The low pass lowers
        // NumImpostors before NumPlayers, and the reversed high pass raises NumPlayers before
        // NumImpostors, so the rule of at least twice as many players as impostors never stops an
        // end: 4 players with 1 impostor, and 10 players with 5.
        var low = Play.Customize("", names.SelectMany(n => Play.Rep("click " + n + "-", 60)).Concat(names.Select(n => "show " + n)).ToArray());
        var high = Play.More(names.Reverse().SelectMany(n => Play.Rep("click " + n + "+", 60)).Concat(names.Select(n => "show " + n)).ToArray());
        // The expected ends are in name order. At their low end EmergencyMeetings and
        // EmergencyCooldown show words instead of numbers.
        string[] lows = { "0.25", "10", "Unlimited", "Unavailable", "30", "1", "4" }, highs = { "3", "60", "3", "60", "300", "5", "10" };
        for (int i = 0; i < names.Length; i++)
        {
            Assert.Contains("text=\"" + lows[i] + "\"", Label(low, names[i]));
            Assert.Contains("text=\"" + highs[i] + "\"", Label(high, names[i]));
        }
    }

    [Fact]
    public void FewerPlayersThanTwiceTheImpostorsIsRefused()
    {
        // Starting from 10 players, three more impostors make 9 players fewer than twice the
        // impostors, so NumPlayers- is refused and 10 players with 9 AIs remain. With one impostor
        // fewer, the count drops to 9 and there are 8 AIs after 0.1 s.
        Assert.Contains("text=\"10\"", Play.Customize("", Play.Rep("click NumImpostors+", 3).Append("click NumPlayers-").Append("show NumPlayers").ToArray()));
        Assert.Equal(9, Ais());
        Assert.Contains("text=\"9\"", Play.More("click NumImpostors-", "click NumPlayers-", "show NumPlayers", "wait 0.1"));
        Assert.Equal(8, Ais());
    }

    [Fact]
    public void CustomizeIsKeptForTheNextStartAndItsMatch()
    {
        var dir = Play.NewPrefs();
        // Three NumPlayers- from the default 10 leave 7. This is saved together with the kill
        // cooldown shown as 33, the crewmate role, green and hat 3.
        Play.Run("MainMenu", dir, new[] { "wait 0.6", "click GameTab", "click CrewmateRole" }.Concat(Play.Rep("click NumPlayers-", 3)).Concat(Play.Rep("click KillCooldown+", 3)).Concat(new[] { "click ColorsTab", "click ColorContent/Green", "click HatsTab", "click HatButton3" }).ToArray());
        var again = Play.Run("MainMenu", dir, "wait 0.6", "show NumPlayers", "show KillCooldown", "show Preview/HatFront", "click GameTab", "show CrewmateRole/Icon");
        Assert.Contains("text=\"7\"", Label(again, "NumPlayers"));
        Assert.Contains("text=\"33\"", Label(again, "KillCooldown"));
        Assert.Contains("sprite=Hat3", again);
        Assert.Contains("Icon active=True", again);
        // Start must build a 7-player match with a green crewmate as the player.
        Play.More("click Start", "wait 0.5");
        Assert.Equal(CPlayer.Colors.Green, AGameController.instance.player.color);
        Assert.Equal(7, AGameController.instance.activePlayers.Count);
        Assert.False(AGameController.instance.player.IsImpostor);
    }

    [Fact]
    public void BotsTakeNoneOfTheSavedColourAndKeepTheirOwnWhenPlayersAreRemoved()
    {
        Play.Customize("ColorIndex=3", "click NumPlayers-");
        // With colour 3 saved, the player takes 3 and the bots take every other index from 0 to 8
        // in the order shown. One NumPlayers- from 10 leaves nine entries.
        Assert.Equal(new[] { 3, 1, 2, 0, 4, 5, 6, 7, 8 }, GameState.playerDatas.Select(p => p.colorIndex));
    }

    [Fact]
    public void PlayersCanBeAddedAtTwiceTheImpostors()
    {
        // Five players against two impostors is allowed, since 5 is at least 4. The added player
        // gives four AIs with no wait.
        Assert.Contains("text=\"5\"", Label(Play.Customize("NumPlayers=4 NumImpostors=2", "click NumPlayers+", "show NumPlayers"), "NumPlayers"));
        Assert.Equal(4, Ais());
    }

    [Fact]
    public void ColoursStayDistinctAndAisKeepDistinctHats()
    {
        // After Blue is picked, all ten player colours must differ, and so must the nine AI hats.
        Play.Run("MainMenu", Play.NewPrefs(), "wait 0.6", "click ColorContent/Blue");
        Assert.Equal(10, Object.FindObjectsOfType<CPlayer>().Select(p => p.playerData.playerColor).Distinct().Count());
        Assert.Equal(9, Object.FindObjectsOfType<Player_AI>().Select(p => p.playerData.hatIndex).Distinct().Count());
    }

    [Fact]
    public void RandomRoleGivesOneOfTheTwoRoles()
    {
        // RoleMode=2 must leave exactly one of the two role icons shown.
        var shown = Play.Customize("RoleMode=2", "show ImpostorRole/Icon", "show CrewmateRole/Icon");
        Assert.Single(shown.Split('\n'), l => l.StartsWith("Icon active=True"));
    }

    [Fact]
    public void LobbySpawnsThePlayersFollowsCustomizeAndStartsTheMatch()
    {
        Play.Run("LobbyScene", Play.NewPrefs());
        var player = Object.FindObjectOfType<Player>().transform.position;
        // The default match spawns nine AIs, each within 2 units of the player on both x and y.
        Assert.Equal(9, Ais());
        Assert.All(Object.FindObjectsOfType<Player_AI>(), ai => Assert.True(Mathf.Abs(ai.transform.position.x - player.x) <= 2 && Mathf.Abs(ai.transform.position.y - player.y) <= 2));
        Assert.Contains("LoadScene: GameScene", Play.More("click Start"));
        // Two removals from 10 leave 7 AIs after 0.1 s, and one addition gives 8 with no wait.
        Play.Customize("", "click NumPlayers-", "click NumPlayers-", "wait 0.1");
        Assert.Equal(7, Ais());
        Play.More("click NumPlayers+");
        Assert.Equal(8, Ais());
    }

    [Fact]
    public void SettingAndRateDialogsShowHideAndGoToTheLobby()
    {
        // The dialog opens within 0.4 s with its content at full scale and a half-transparent
        // black overlay, and it is hidden 0.4 s after Close is clicked.
        var shown = Play.Run("LobbyScene", Play.NewPrefs(), "click Settings", "wait 0.4", "show SettingDialog/Content", "show SettingDialog/Overlay", "click SettingDialog/Content/Close", "wait 0.4", "show SettingDialog");
        Assert.Contains("Content active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00)", shown);
        Assert.Contains("color=RGBA(0.000, 0.000, 0.000, 0.500)", shown);
        Assert.Contains("SettingDialog active=False", shown);
        // LeaveGame reloads the lobby, and so does the rate dialog's Play button further down.
        Assert.Contains("LoadScene: LobbyScene", Play.More("click Settings", "click LeaveGame"));
        var rate = Play.More("click Rate", "wait 0.4", "show RateDialog", "click RateDialog/Content/Close", "wait 0.4", "show RateDialog");
        Assert.Contains("RateDialog active=True", rate);
        Assert.Contains("RateDialog active=False", rate);
        Assert.Contains("LoadScene: LobbyScene", Play.More("click Rate", "click RateDialog/Content/Play"));
    }

    [Fact]
    public void RateButtonOpensThisGamesStorePage()
    {
        // The expected store URL is built from Application.identifier, so it matches whatever id
        // the app reports.
        Assert.Contains("OpenURL: market://details?id=" + Application.identifier, Play.Run("LobbyScene", Play.NewPrefs(), "click Rate", "click RateDialog/Content/RateButton"));
    }
}
