/*
 * Plays the BrainTest_MainMenu scene through Play with scripted commands such as show, click, drag
 * and wait, then checks the text Play returns, the saved PlayerPrefs and a few static fields. Each
 * test begins with Play.Run on a prefs folder from Play.NewPrefs, which may be seeded with
 * key=value pairs, and can send further commands with Play.More. A second Run on the same folder
 * checks what the first one saved. Promo points the static promo address at a given URL for one
 * run, and Games builds a local game list for that address to load.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BrainMenuTests
{
    const string S = "BrainTest_MainMenu";

    /// <summary>
    /// Sets BrainMenu.promoUrl to url for one run. The finally restores the old address even if the
    /// run throws, because the field is static and later tests would otherwise read this value;
    /// AssemblyInfo runs the tests one at a time, so no other test sees the swap.
    /// </summary>
    static string Promo(string url, params string[] commands)
    {
        string old = BrainMenu.promoUrl;
        BrainMenu.promoUrl = url;
        try { return Play.Run(S, Play.NewPrefs(), commands); }
        finally { BrainMenu.promoUrl = old; }
    }

    static string Games(out string pic)
    {
        string dir = Play.NewPrefs();
        pic = Path.Combine(dir, "a.png");
        File.WriteAllBytes(pic, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 2, 0, 0, 0, 0, 0, 0, 0 });
        // The copy is needed because C# does not allow an out parameter to be used inside the
        // lambda below.
        string p = pic;
        File.WriteAllText(Path.Combine(dir, "g.json"), "[" + string.Join(",", Array.ConvertAll(new[] { "Brain Test", "Maze", "Draw", "Go" },
            n => "{\"gameName\":\"" + n + "\",\"gameId\":\"" + (n == "Go" ? "com.examplestudio.placer.go.click" : "com.x." + n[0]) + "\",\"picture\":\"" + p + "\"}")) + "]");
        return new Uri(Path.Combine(dir, "g.json")).AbsoluteUri;
    }

    [Fact]
    public void LevelFlowStartsOnLevel1AndResumesAfterASolvedLevel()
    {
        // With a fresh folder the label reads 1 and the first win text is the English one.
        string o = Play.Run(S, Play.NewPrefs(), "show levelText", "show Level", "show winMessageText");
        Assert.Contains("text=\"1\"", o);
        Assert.Contains("Level active=True", o);
        Assert.Contains("text=\"Good job!\nBrilliant!\"", o);
        // The saved level counts solved levels, so level=94 opens on 95.
        string prefs = Play.NewPrefs("level=94");
        Assert.Contains("text=\"95\"", Play.Run(S, prefs, "show levelText"));
        // Two clicks on Switch1 leave level 95 unsolved. Switch2 solves it, and 0.1 s later the
        // label reads 96 and the Level dump names no Switch. A new run on the same folder still
        // starts on 96.
        o = Play.More("click Switch1", "click Switch1", "show levelText", "click Switch2", "wait 0.1", "show levelText", "show Level");
        Assert.Contains("text=\"95\"", o);
        Assert.Contains("text=\"96\"", o);
        Assert.DoesNotContain("Switch", o);
        Assert.Contains("text=\"96\"", Play.Run(S, prefs, "show levelText"));
    }

    [Fact]
    public void AfterTheLastLevelNoLevelIsBuiltAndANewStartShowsIt()
    {
        string prefs = Play.NewPrefs("level=99");
        // At level=99 the game plays 100, and here the last level is skipped.
        string o = Play.Run(S, prefs, "show levelText", "click SkipLevelButton", "click SkipYesButton", "wait 0.5", "show levelText", "click LevelsButton");
        // Splitting on the marker gives one more piece than there are matches, so subtracting one
        // counts them. The label must read 100 both before and after the skip, and the saved level
        // must stay 100.
        Assert.Equal(2, o.Split("text=\"100\"").Length - 1);
        Assert.DoesNotContain("Exception", o);
        Assert.Equal(100, PlayerPrefs.GetInt("level"));
        // A new start with 100 saved shows 100 with Level active. The selector, the menu and the
        // language switch must raise no exception.
        o = Play.Run(S, prefs, "show levelText", "show Level", "click LevelsButton", "click MenuButton", "click LangChinese");
        Assert.Contains("text=\"100\"", o);
        Assert.Contains("Level active=True", o);
        Assert.DoesNotContain("Exception", o);
    }

    [Fact]
    public void ChosenLanguageFillsTheLabelsAndIsKept()
    {
        string prefs = Play.NewPrefs();
        // Starts in English, then switches to Chinese from the menu and reads three labels,
        // including the two-line win text.
        string o = Play.Run(S, prefs, "show musicText", "click MenuButton", "click LangChinese", "show musicText", "show skipMessageText", "show winMessageText");
        Assert.Contains("text=\"Music\"", o);
        Assert.Contains("text=\"音乐\"", o);
        Assert.Contains("text=\"跳过这一关？\"", o);
        Assert.Contains("text=\"干得好！\n太棒了！\"", o);
        // The second run on the same folder must start in Chinese. In the dumps the chosen
        // language button is tinted green and the other white.
        o = Play.Run(S, prefs, "show winMessageText", "show soundText", "show LangChinese", "show LangEnglish");
        Assert.Contains("text=\"干得好！\n太棒了！\"", o);
        Assert.Contains("text=\"音效\"", o);
        Assert.Contains("LangChinese active=False pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(0.000, 1.000, 0.000", o);
        Assert.Contains("LangEnglish active=False pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) color=RGBA(1.000, 1.000, 1.000", o);
    }

    [Fact]
    public void WinTipAndSkipDialogs()
    {
        // Each dialog must be shown first and hidden one second after its close button is clicked.
        string o = Play.Run(S, Play.NewPrefs(), "show WinDialog", "click CloseWinButton", "wait 1", "show WinDialog");
        Assert.Contains("WinDialog active=True", o);
        Assert.Contains("WinDialog active=False", o);
        o = Play.More("click TipButton", "wait 1", "show TipDialog", "click CloseTipButton", "wait 1", "show TipDialog");
        Assert.Contains("TipDialog active=True", o);
        Assert.Contains("TipDialog active=False", o);
    }

    [Fact]
    public void SkipPlaysTheNextLevelAndReplayTheOneBefore()
    {
        string prefs = Play.NewPrefs("level=7");
        // Level=7 plays 8. The skip saves 8 and shows 9, and a later Replay on the same folder
        // goes back to 8.
        string o = Play.Run(S, prefs, "click SkipLevelButton", "click SkipYesButton", "wait 1", "show SkipDialog", "show levelText");
        Assert.Contains("SkipDialog active=False", o);
        Assert.Contains("text=\"9\"", o);
        Assert.Equal(8, PlayerPrefs.GetInt("level"));
        Assert.Contains("text=\"8\"", Play.Run(S, prefs, "click ReplayButton", "wait 1", "show levelText"));
    }

    [Fact]
    public void InterstitialAndKeyBalance()
    {
        // The key balance is read from prefs into keyBalanceText.
        Assert.Contains("text=\"7\"", Play.Run(S, Play.NewPrefs("key-balance=7"), "show keyBalanceText"));
        // Seeds Unity's random generator so the interstitial check that follows gives the same
        // result on every run. The run with level=1 must show no interstitial after the same
        // steps.
        UnityEngine.Random.InitState(1);
        Assert.Contains("Ad shown: interstitial", Play.More("click LevelsButton", "wait 1", "click CloseLevelSelector"));
        Assert.DoesNotContain("interstitial", Play.Run(S, Play.NewPrefs("level=1"), "click LevelsButton", "wait 1", "click CloseLevelSelector"));
    }

    [Fact]
    public void LevelSelectorShowsLevelsUpToTheCurrentOne()
    {
        // At level=2 the game plays 3, so button 3 is shown and button 4 is hidden.
        string o = Play.Run(S, Play.NewPrefs("level=2"), "click LevelsButton", "wait 1", "show LevelSelector", "show LevelButton3", "show LevelButton4");
        Assert.Contains("LevelSelector active=True", o);
        Assert.Contains("LevelButton3 active=True", o);
        Assert.Contains("LevelButton4 active=False", o);
        Assert.Contains("LevelSelector active=False", Play.More("click CloseLevelSelector", "wait 1", "show LevelSelector"));
    }

    [Fact]
    public void ChoosingALevelPlaysIt()
    {
        // Choosing 5 while playing 10 must build level 5. Its Ruler exists, and Fire, which
        // belongs to level 10 in LevelTests, is gone.
        string o = Play.Run(S, Play.NewPrefs("level=9"), "click LevelsButton", "wait 1", "click LevelButton5", "wait 1", "show levelText", "show LevelSelector", "show Ruler", "show Fire");
        Assert.Contains("text=\"5\"", o);
        Assert.Contains("LevelSelector active=False", o);
        Assert.Contains("Ruler active=True", o);
        Assert.Contains("not found: Fire", o);
    }

    [Fact]
    public void MenuPromoAndPremiumScreensAndTheirLinks()
    {
        // The local list gives the promo screen data. RateButton opens this game's store page,
        // OtherGamesButton the developer page and GoPremiumButton the Go id from Games. Each
        // screen must appear in the dumps both shown and hidden, and a fresh folder hides
        // Part2Button.
        string o = Promo(Games(out _), "wait 0.1", "click MenuButton", "wait 0.5", "show MenuScreen", "click RateButton", "click OtherGamesButton",
            "click PromoButton", "show PromoScreen", "click PremiumButton", "show PremiumScreen", "click GoPremiumButton", "show PremiumScreen",
            "click ClosePromoButton", "show PromoScreen", "click CloseMenuButton", "wait 0.5", "show MenuScreen", "show Part2Button");
        Assert.Contains("MenuScreen active=True", o);
        Assert.Contains("OpenURL: market://details?id=com.examplestudio.braintest", o);
        Assert.Contains("OpenURL: market://developer?id=Example+Games", o);
        Assert.Contains("PromoScreen active=True", o);
        Assert.Contains("PromoScreen active=False", o);
        Assert.Contains("PremiumScreen active=True", o);
        Assert.Contains("PremiumScreen active=False", o);
        Assert.Contains("OpenURL: market://details?id=com.examplestudio.placer.go.click", o);
        Assert.Contains("MenuScreen active=False", o);
        Assert.Contains("Part2Button active=False", o);
        // At level=50 the game plays 51, and Part2Button is shown and jumps to 52. QuitButton must
        // leave Application.quitRequested true.
        o = Play.Run(S, Play.NewPrefs("level=50"), "wait 0.1", "show Part2Button", "click Part2Button", "show levelText", "click MenuButton", "click QuitButton");
        Assert.Contains("Part2Button active=True", o);
        Assert.Contains("text=\"52\"", o);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RemoveAdsFailsUnpaidAndAdsStay()
    {
        // The unpaid remove_ads purchase fails, so asking for a tip still shows a rewarded ad.
        string o = Play.Run(S, Play.NewPrefs(), "click MenuButton", "click RemoveAdButton", "click TipButton", "click GetTipButton");
        Assert.Contains("Purchase failed: remove_ads", o);
        Assert.Contains("Ad shown: rewarded", o);
    }

    [Fact]
    public void MusicAndSoundTogglesAreKept()
    {
        string prefs = Play.NewPrefs("level=4");
        // Level=4 plays 5, where a Ruler drop to (5, 5) misses and beeps.
        string o = Play.Run(S, prefs, "drag Ruler 5 5", "click MenuButton", "show MusicOn", "click MusicButton", "click SoundButton", "show MusicOff", "show SoundOff", "drag Ruler 5 5");
        // One beep splits the output into two pieces. The first drag beeps and the second, made
        // after SoundButton, stays silent.
        Assert.Equal(2, o.Split("PlayOneShot: Audio/SFX_Incorrect_Beep_Big").Length);
        Assert.Contains("MusicOn active=True", o);
        Assert.Contains("MusicOff active=True", o);
        Assert.Contains("SoundOff active=True", o);
        Assert.True(GOControllerBase.instance.musicSource.mute);
        // Music stays muted and both Off icons stay shown in a new run on the same folder.
        o = Play.Run(S, prefs, "click MenuButton", "show MusicOff", "show SoundOff");
        Assert.Contains("MusicOff active=True", o);
        Assert.Contains("SoundOff active=True", o);
        Assert.True(GOControllerBase.instance.musicSource.mute);
    }

    [Fact]
    public void PromoListLoadsGamesWithPictures()
    {
        // The promo screen is opened a second time and given 0.5 s. The content must then hold
        // three items from the four-entry list, with each picture path and name filled in, and
        // clicks open the store pages for com.x.M and the Go id.
        string o = Promo(Games(out string pic), "wait 0.1", "click MenuButton", "click PremiumButton", "click GoPremiumButton",
            "click PromoButton", "click ClosePromoButton", "click PromoButton", "wait 0.5",
            "show PromoContent", "show PromoItem(Clone)", "show PromoItem(Clone)/Name", "click PromoItem(Clone)");
        Assert.Contains("PromoContent active=True pos=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) children=[PromoItem(Clone), PromoItem(Clone), PromoItem(Clone)]", o);
        Assert.Contains("sprite=" + pic, o);
        Assert.Contains("text=\"Maze\"", o);
        Assert.Contains("OpenURL: market://details?id=com.x.M", o);
        Assert.Contains("OpenURL: market://details?id=com.examplestudio.placer.go.click", o);
        var output = new StringWriter();
        var console = Console.Out;
        // Console.Out is swapped only around ToJson, so the StringWriter gets that output alone.
        // The entry must come back with its picture path.
        Console.SetOut(output);
        PromoController.instance.ToJson();
        Console.SetOut(console);
        Assert.Contains("{\"gameName\":\"Draw\",\"gameId\":\"com.x.D\",\"picture\":\"" + pic + "\"}", output.ToString());
    }

    [Fact]
    public void PromoUrlThatCannotBeFetchedLeavesTheListEmpty()
    {
        // A missing file must give the connection error line, no promo items, an empty games list
        // and no exception.
        string o = Promo("file:///nonexistent/games.json", "wait 0.1", "click MenuButton", "click PromoButton", "wait 0.5", "show PromoContent");
        Assert.Contains("Error: Cannot connect to destination host", o);
        Assert.Contains("children=[]", o);
        Assert.DoesNotContain("Exception", o);
        Assert.Empty(PromoController.instance.games);
    }
}
