using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MeetingTests
{
    static AGameController Gc => AGameController.instance;

    static string Match(int players = 10, int impostors = 2, bool impostor = false, string prefs = null)
    {
        prefs ??= Play.NewPrefs();
        GameState.playerDatas = Enumerable.Range(0, players).Select(i => new PlayerData { playerIndex = i, colorIndex = i, PlayerSpeed = 2, KillCooldown = 30, numImpostors = impostors, emergencyMeetings = 9 }).ToList();
        GameState.voteTime = 20;
        GameState.impostorMode = impostor;
        return Play.Run("GameScene", prefs, "wait 0.1");
    }

    static string Meeting(params string[] then) => Play.More(new[] { "click UseButton", "click EmergencyButton" }.Concat(then).ToArray());

    static void MuteAis() { foreach (var ai in Gc.playerAIs) ai.speedUp = 0; }

    static string Resolve(CPlayer a, int votesA, CPlayer b = null, int votesB = 0)
    {
        MuteAis();
        Gc.UpdateVoteResult(a, votesA, 0);
        if (b != null) Gc.UpdateVoteResult(b, votesB, 0);
        return Until("The vote has ended");
    }

    static string Until(string text)
    {
        string output = "";
        for (int i = 0; i < 40 && !output.Contains(text); i++)
            output += Play.More("wait 1");
        return output;
    }

    [Fact]
    public void MeetingRunsForTheVoteTimeThenResolves()
    {
        Match();
        string during = Meeting("wait 19", "show VoteTime");
        Assert.Contains("text=\"00:01\"", during);
        Assert.DoesNotContain("The vote has ended", during);
        string after = Play.More("wait 12", "show AfterVote");
        Assert.Contains("The vote has ended", after);
        Assert.DoesNotContain("Show match complete", after);
        Assert.DoesNotContain("LoadScene: MainMenu", after);
    }

    [Fact]
    public void ChatPostsThePlayersLineAndIgnoresAnEmptyOne()
    {
        Match();
        string output = Play.More("click ChatButton", "type MessageInput hello", "click Send", "click Send", "show ChatContent", "show ChatContent/PlayerChatItem(Clone)/Message", "show ChatContent/PlayerChatItem(Clone)/Name", "show MessageInput");
        Assert.Contains("children=[PlayerChatItem(Clone)]", output);
        Assert.Contains("text=\"hello\"", output);
        Assert.Contains("text=\"Red\"", output);
        Assert.Contains("MessageInput active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"\"", output);
        var ai = Gc.playerAIs[0];
        Assert.False(ai.HearTheMessage(Gc.player, "hello"));
        Assert.True(ai.HearTheMessage(Gc.player, QuestionLine.All[0].question));
        Gc.SendChatMessage(ai, "from an AI");
        Assert.Contains("children=[PlayerChatItem(Clone), ChatItem(Clone)]", Play.More("show ChatContent"));
    }

    [Fact]
    public void AskedQuestionShowsTheAnswersThenGoesToTheChatAndTheMeeting()
    {
        Match();
        string output = Play.More("click ChatButton", "click Question1", "wait 2", "show QuestionView/Question", "show QuestionView/Answer0/Text", "show QuestionView/Answer2/Text", "show VoteSpeedUp");
        Assert.Contains("text=\"Where were you?\"", output);
        Assert.Contains("text=\"Red is safe\"", output);
        Assert.Contains("text=\"Red is sus\"", output);
        Assert.Contains("VoteSpeedUp active=True", output);
        output = Play.More("wait 4", "show ChatContent/PlayerChatItem(Clone)/Message", "show QuestionScreen");
        Assert.Contains("text=\"Where were you?\"", output);
        Assert.Contains("QuestionScreen active=False", output);
        var question = QuestionLine.All[1];
        foreach (var ai in Gc.playerAIs)
            Assert.Equal(PlayerManager.instance.AnswerQuestion(question.question, ai.colorId), ai.AnswerReactionDictionary[question].AnswerRate[0]);
        Gc.CallEmergency(Gc.player);
        Assert.Contains("Chatbox Red: " + PlayerManager.instance.AnswerQuestion(question.question, "Red"), Until("The vote has ended"));
    }

    [Fact]
    public void PlayerVotesOnceSkipsAndTheOthersVote()
    {
        Match();
        Meeting();
        MuteAis();
        Play.More("click VoteItem1", "click VoteItem2", "wait 0.1");
        Assert.Contains("SkipOk active=True", Play.More("click SkipVote", "show SkipOk"));
        Assert.Contains("SkipOk active=False", Play.More("click SkipOk", "wait 0.1", "show SkipOk", "show SkipCancel"));
        string output = Until("The vote has ended");
        Assert.Contains("Skipped, no one was ejected", output);
        Assert.DoesNotContain("Tie", output);

        Match();
        Play.More("click ChatButton", "click Question0");
        Gc.CallEmergency(Gc.player);
        Play.More("click VoteSpeedUp", "wait 4.9");
        Assert.All(Gc.playerAIs, ai => Assert.Equal(0, ai.speedUp));
    }

    [Fact]
    public void MostVotedIsEjectedAndTheAfterVoteScreenShown()
    {
        Match();
        Meeting();
        var target = Gc.playerAIs.First(ai => !ai.IsImpostor);
        string output = Resolve(target, 2);
        Assert.Contains("Voted out: " + target.color, output);
        Assert.False(target.IsAlive);
        Assert.DoesNotContain("Exception", output);

        Match();
        Meeting();
        output = Resolve(Gc.player, 3);
        Assert.Contains("Voted out: Red", output);
        Assert.False(Gc.player.IsAlive);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ATieOrASingleVoteEjectsNobody()
    {
        Match();
        Meeting();
        Assert.Contains("Tie, no one was ejected", Resolve(Gc.activePlayers[1], 2, Gc.activePlayers[2], 2));
        Assert.All(Gc.activePlayers, p => Assert.True(p.IsAlive));

        Match();
        Meeting();
        Assert.Contains("Skipped, no one was ejected", Resolve(Gc.activePlayers[1], 1));
        Assert.All(Gc.activePlayers, p => Assert.True(p.IsAlive));
    }

    [Fact]
    public void LastImpostorEjectedWinsTheMatchForACrewmateAndGoesBackToMainMenu()
    {
        string prefs = Play.NewPrefs();
        Match(5, 1, false, prefs);
        Meeting();
        string output = Resolve(Gc.Impostors.First(), 2);
        Assert.Contains("Mission: Win a match", output);
        output = Play.More("show Victory", "show Defeat", "show MessageText");
        Assert.Contains("Victory active=True", output);
        Assert.Contains("text=\"Level up\"", output);
        Assert.Contains("LoadScene: MainMenu", Play.More("wait 5"));
        Play.Run("MainMenu", prefs);
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
        Assert.Equal(333, PlayerPrefs.GetInt("TotalExp", 0));
        Assert.Equal(1, PlayerPrefs.GetInt(SharedData.CURRENT_MISSION_INDEX, 0));
    }

    [Fact]
    public void TwoCrewmatesLeftIsDefeatForACrewmateAndVictoryForAnImpostor()
    {
        Match(4, 1);
        Meeting();
        Resolve(Gc.playerAIs.First(ai => !ai.IsImpostor), 2);
        Assert.Contains("Defeat active=True", Play.More("show Defeat"));

        Match(4, 1, true);
        Meeting();
        Resolve(Gc.playerAIs.First(ai => !ai.IsImpostor), 2);
        Assert.Contains("Victory active=True", Play.More("show Victory"));
    }

    [Fact]
    public void RateDialogShowsFromTheMatch()
    {
        Match();
        RateDialog.changeMood(true);
        Assert.Contains("RateDialog active=True", Play.More("wait 0.5", "show RateDialog"));
    }
}
