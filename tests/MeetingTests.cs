/*
 * These tests play meetings in matches customized to four players and one impostor, with no
 * emergency cooldown. Each match starts from MainMenu and gets 20 seconds before the test's
 * commands run. Meeting adds an emergency call. Until polls one second at a time so a test can
 * wait for the vote result, and the asserts read both output and controller state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MeetingTests
{
    static AGameController Gc => AGameController.instance;

    /// <summary>
    /// The trailing space lets a test append its own pairs. NewPrefs sets them in order, so a
    /// repeated key such as RoleMode=0 overrides this default.
    /// </summary>
    const string Prefs = "NumPlayers=4 NumImpostors=1 EmergencyCooldown=0 VoteTime2=0 RoleMode=1 ";

    static string Match(string prefs, params string[] then)
    {
        return Play.Customize(Prefs + prefs, new[] { "click Start", "wait 20" }.Concat(then).ToArray());
    }

    static string Meeting(params string[] then) => Match("", new[] { "click UseButton", "click EmergencyButton" }.Concat(then).ToArray());

    static string Until(string text)
    {
        string output = "";
        // Capped at 60 one-second waits. If the text never appears, the collected output is still
        // returned, so the assert fails instead of looping forever.
        for (int i = 0; i < 60 && !output.Contains(text); i++)
            output += Play.More("wait 1");
        return output;
    }

    [Fact]
    public void MeetingRunsForTheVoteTimeThenResolves()
    {
        // Twenty-nine seconds after voting the timer reads 00:01 and the vote is still open.
        // Twelve seconds later it has ended without ending the match or leaving the scene.
        string during = Meeting("click VoteItem3", "wait 29", "show VoteTime");
        Assert.Contains("text=\"00:01\"", during);
        Assert.DoesNotContain("The vote has ended", during);
        string after = Play.More("wait 12", "show AfterVote");
        Assert.Contains("The vote has ended", after);
        Assert.DoesNotContain("Show Match Complete", after);
        Assert.DoesNotContain("LoadScene: MainMenu", after);
    }

    [Fact]
    public void ChatPostsThePlayersLineAndIgnoresAnEmptyOne()
    {
        // The second Send, with the input now empty, adds nothing, so only one PlayerChatItem
        // exists; it carries the player's name, Red.
        string output = Match("", "click ChatButton", "type MessageInput hello", "click Send", "click Send", "show ChatContent", "show ChatContent/PlayerChatItem(Clone)/Message", "show ChatContent/PlayerChatItem(Clone)/Name", "show MessageInput");
        Assert.Contains("children=[PlayerChatItem(Clone)]", output);
        Assert.Contains("text=\"hello\"", output);
        Assert.Contains("text=\"Red\"", output);
        Assert.Contains("MessageInput active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"\"", output);
    }

    [Fact]
    public void AskedQuestionGoesToTheMeetingAndTheAisAnswerItFromTheQuestions()
    {
        // After walking left thirty times, the player asks Question1. Two seconds later the
        // question view shows the question and answers 0 and 2.
        string output = Match("PlayerSpeed=2.5", Play.Rep("drag AnalogStick -40 0", 30).Concat(new[] { "click UseButton", "click ChatButton", "click Question1", "wait 2", "show QuestionView/Question", "show QuestionView/Answer0/Text", "show QuestionView/Answer2/Text" }).ToArray());
        Assert.Contains("text=\"Where were you?\"", output);
        Assert.Contains("text=\"Red is safe\"", output);
        Assert.Contains("text=\"Red is sus\"", output);
        // Four seconds later the question is in the chat and the question screen is closed; then
        // an emergency meeting is called.
        output = Play.More("wait 4", "show ChatContent/PlayerChatItem(Clone)/Message", "show QuestionScreen", "click EmergencyButton");
        Assert.Contains("text=\"Where were you?\"", output);
        Assert.Contains("QuestionScreen active=False", output);
        Until("The vote has ended");
        // Skip(1) drops the player's own question item, leaving the three AI replies, one per
        // other player.
        var replies = Gc.chatContent.GetComponentsInChildren<ChatItem>(true).Skip(1).Select(x => x.messageText.text).ToList();
        Assert.Equal(3, replies.Count);
        Assert.All(replies, r => Assert.Contains(r, new[] { "Doing my tasks.", "Walking around.", "Near the body." }));
    }

    [Fact]
    public void ResultsShowEachVotedPlayerOnceWithTheirVotes()
    {
        Meeting("click VoteItem3");
        Assert.Contains("Tie, no one was ejected", Until("The vote has ended"));
        // Shows VoteItem0 to VoteItem2 and each one's Full child once the results are up.
        var shown = Play.More(Enumerable.Range(0, 3).SelectMany(i => new[] { "show VoteItem" + i, "show VoteItem" + i + "/Full" }).ToArray()).Split('\n');
        // Splitting at " color=" keeps each item's color part; three distinct values mean no
        // player appears twice.
        Assert.Equal(3, shown.Where(l => l.StartsWith("VoteItem")).Select(l => l.Split(" color=")[1]).Distinct().Count());
        // Two of the three Full children are active at y = -2.60.
        Assert.Equal(2, shown.Count(l => l.StartsWith("Full active=True pos=(0.00, -2.60, 0.00)")));
    }

    [Fact]
    public void SkipStaysUntilConfirmedAndIsThePlayersVote()
    {
        // The skip confirmation is still up half a second later, and clicking SkipOk hides it.
        Assert.Contains("SkipOk active=True", Meeting("click SkipVote", "wait 0.5", "show SkipOk"));
        Assert.Contains("SkipOk active=False", Play.More("click SkipOk", "show SkipOk"));
        Play.More("click VoteItem3");
        // After the confirmed skip, clicking VoteItem3 ends in "Voted out: Yellow". The same click
        // alone gave a tie above.
        Assert.Contains("Voted out: Yellow", Until("The vote has ended"));
    }

    [Fact]
    public void EachVoteItemShowsItsPlayerAndTheMatchEndsInDefeatForACrewmateAndVictoryForAnImpostor()
    {
        string output = Meeting(Enumerable.Range(0, 4).Select(i => "show VoteItem" + i).ToArray());
        // Item i's color matches the material of activePlayers[i], so the items follow
        // activePlayers order.
        for (int i = 0; i < 4; i++)
            Assert.Contains("VoteItem" + i + " active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=" + PlayerManager.instance.ColorMaterials[(int)Gc.activePlayers[i].color].color, output);
        // A new match with only a 10-second wait. Red, the player, is voted out and sees Defeat.
        Play.Customize(Prefs, "click Start", "wait 10", "click UseButton", "click EmergencyButton");
        Assert.Contains("Voted out: Red", Until("The vote has ended"));
        Assert.Contains("Defeat active=True", Play.More("show Defeat"));
        // RoleMode=0 replaces the default role mode. Voting VoteItem1 ends the match with a
        // Victory screen that lists Red, Brown and Blue, each followed by a time-like value.
        Match("RoleMode=0", "click UseButton", "click EmergencyButton", "click VoteItem1");
        Assert.Matches(@":Red\s+[\d:]+Brown\s+[\d:]+Blue\s", Until("Show Match Complete"));
        Assert.Contains("Victory active=True", Play.More("show Victory"));
    }

    [Fact]
    public void AtLevelTenEjectingTheLastImpostorClosesTheResults()
    {
        Match("Level=10", "click UseButton", "click EmergencyButton", "click VoteItem1");
        // After Yellow is ejected at level 10, three more seconds pass and the results panel is
        // closed, with no exception printed.
        string output = Until("Voted out: Yellow") + Play.More("wait 3", "show AfterVote");
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("AfterVote active=False", output);
    }

    [Fact]
    public void CrewmateVotingWithTheAisEjectsTheLastImpostorAndWins()
    {
        Meeting("click VoteItem1");
        string output = Until("Mission: Win a match");
        Assert.Contains("Voted out: Yellow", output);
        output = Play.More("show Victory", "show MessageText");
        Assert.Contains("Victory active=True", output);
        Assert.Contains("text=\"Level up\"", output);
        Assert.Contains("LoadScene: MainMenu", Play.More("wait 5"));
        // Reopening MainMenu on the same prefs directory reads what the match saved: level 2, 333
        // total experience and the next mission index.
        Play.Run("MainMenu", Application.persistentDataPath);
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
        Assert.Equal(333, PlayerPrefs.GetInt("TotalExp", 0));
        Assert.Equal(1, PlayerPrefs.GetInt(SharedData.CURRENT_MISSION_INDEX, 0));
    }
}
