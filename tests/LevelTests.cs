/*
 * Plays single puzzle levels of the BrainTest scene and reads positions, scales, colours, sprites
 * and animations from Play's output after drags, clicks, presses, releases and waits. Level(n)
 * saves n-1 as the last solved level, so the game opens on level n, as in BrainMenuTests where
 * level=94 opens 95. Playing shows one more object through Play.More. The asserted positions are
 * where the game leaves an object after a drop, so they show pieces being held in bounds, set into
 * place or sent back.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    static string Level(int number, params string[] commands)
    {
        return Play.Run("BrainTest_MainMenu", Play.NewPrefs("level=" + (number - 1)), commands);
    }

    static string Playing(string name) => Play.More("show " + name);

    [Fact]
    public void DropOutsideStaysClampedAndTwoDropsInPlaceWinLevel56()
    {
        // A drop at (9, 9) leaves PieceA at (4, 4) and wins nothing.
        string o = Level(56, "drag HandleA 9 9", "show PieceA", "show Happy56");
        Assert.Contains("PieceA active=True pos=(4.00, 4.00, 0.00)", o);
        Assert.Contains("Happy56 active=False", o);
        // Drops near the targets end exactly on them: (-2.2, 2) gives (-2, 2) and (2, 2.3) gives
        // (2, 2). Only after both drops is Happy56 shown and Sad56 hidden, and Win56Anim then
        // plays Level56-3.
        o = Play.More("drag HandleA -2.2 2", "show PieceA", "show Happy56", "drag HandleB 2 2.3", "show PieceB", "show Happy56", "show Sad56");
        Assert.Contains("PieceA active=True pos=(-2.00, 2.00, 0.00)", o);
        Assert.Contains("Happy56 active=False", o);
        Assert.Contains("PieceB active=True pos=(2.00, 2.00, 0.00)", o);
        Assert.Contains("Happy56 active=True", o);
        Assert.Contains("Sad56 active=False", o);
        Assert.Contains("animation=Level56-3", Playing("Win56Anim"));
    }

    [Fact]
    public void PiecesGoBackOnReleaseLevel55()
    {
        // Released at (2, 0), Tail1 is found back at (0, -3.65).
        string o = Level(55, "drag Tail1 2 0", "show Tail1");
        Assert.Contains("Tail1 active=True pos=(0.00, -3.65, 0.00)", o);
    }

    [Fact]
    public void BagDroppedOnTomLevel39()
    {
        // A drop at (1, 1) keeps TomBag hidden. A drop at (3.2, 0) puts Bag at (3, 0) and shows
        // TomBag, Money and GirlMoving.
        string o = Level(39, "drag BagHandle 1 1", "show TomBag", "drag BagHandle 3.2 0", "show Bag", "show Money", "show TomBag", "show GirlMoving");
        Assert.Contains("TomBag active=False", o);
        Assert.Contains("Bag active=True pos=(3.00, 0.00, 0.00)", o);
        Assert.Contains("Money active=True", o);
        Assert.Contains("TomBag active=True", o);
        Assert.Contains("GirlMoving active=True", o);
    }

    [Fact]
    public void FireMissingTheIceGoesBackAndBelowItFreesTheKey()
    {
        // Dropped at (-3, -3), Fire ends at (-2, -3) and the Key stays at (2, 2). Dropped at (2,
        // -1), it lets the Key move down to (2, -2).
        string o = Level(10, "drag Fire -3 -3", "show Fire", "show Key", "drag Fire 2 -1", "show Key");
        Assert.Contains("Fire active=True pos=(-2.00, -3.00, 0.00)", o);
        Assert.Contains("Key active=True pos=(2.00, 2.00, 0.00)", o);
        Assert.Contains("Key active=True pos=(2.00, -2.00, 0.00)", o);
    }

    [Fact]
    public void EmptyOrWrongAnswerKeepsTheStickRightAnswerShrinksItLevel37()
    {
        // Neither an empty answer nor 7 moves or shrinks the Stick within 2.1 s.
        string o = Level(37, "click CheckButton", "type AnswerField 7", "click CheckButton", "wait 2.1", "show Stick");
        Assert.Contains("Stick active=True pos=(0.00, 2.00, 0.00) scale=(1.00, 1.00, 1.00)", o);
        // The typed text keeps its spaces around 3 and is still accepted, since the Stick is gone
        // 2.1 s later.
        o = Play.More("type AnswerField  3 ", "click CheckButton", "wait 2.1", "show Stick");
        Assert.Contains("not found: Stick", o);
    }

    [Fact]
    public void RulerOnItsMarkCompletesLevel5()
    {
        // A drop at (5, 5) moves Target to (2, 2) at 1.5 scale but plays no Level5Anim clip. The
        // later drop at (-2, 2) plays it.
        string o = Level(5, "drag Ruler 5 5", "show Target");
        Assert.Contains("Target active=True pos=(2.00, 2.00, 0.00) scale=(1.50, 1.50, 1.50)", o);
        Assert.DoesNotContain("animation=Level5AndLevel9-1", Playing("Level5Anim"));
        Play.More("drag Ruler -2 2");
        Assert.Contains("animation=Level5AndLevel9-1", Playing("Level5Anim"));
    }

    [Fact]
    public void RulerOnItsMarkMovesLevel29OnToLevel30()
    {
        // A drop at (1, 1) keeps level 29. A drop at (-2, 2) moves the label to 30.
        Assert.Contains("text=\"29\"", Level(29, "drag Ruler 1 1", "show levelText"));
        Assert.Contains("text=\"30\"", Play.More("drag Ruler -2 2", "show levelText"));
    }

    [Fact]
    public void BulbsLightInTurnUntilPausedLevel28()
    {
        // Bulb1 is lit 1.1 s after Start and off 1 s later, while Bulb2 is on. After Pause, Bulb2
        // stays on for 2 s and Bulb3 stays off. A Pause right after Start leaves Bulb1 off at 1.5
        // s.
        string o = Level(28, "click StartButton", "wait 1.1", "show Bulb1", "wait 1", "show Bulb1", "show Bulb2", "click PauseButton", "wait 2", "show Bulb2", "show Bulb3");
        Assert.Contains("Bulb1 active=True", o);
        Assert.Contains("Bulb1 active=False", o);
        Assert.DoesNotContain("Bulb2 active=False", o);
        Assert.Contains("Bulb3 active=False", o);
        Assert.Contains("Bulb1 active=False", Level(28, "click StartButton", "click PauseButton", "wait 1.5", "show Bulb1"));
    }

    [Fact]
    public void WrongNumberFailsRightNumberStampsLevel30()
    {
        // The wrong number shows no Stamp within 1.6 s and stays at (1, 0) with no children.
        // Number 0 shows the Stamp, and Cowgirl plays CowboyGirl_Level30.
        string o = Level(30, "click Number 1(Clone)", "wait 1.6", "show Stamp", "show Number 1(Clone)");
        Assert.Contains("Stamp active=False", o);
        Assert.Contains("Number 1(Clone) active=True pos=(1.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) children=[]", o);
        o = Play.More("click Number 0(Clone)", "wait 1.6", "show Stamp");
        Assert.Contains("Stamp active=True", o);
        Assert.Contains("animation=CowboyGirl_Level30", Playing("Cowgirl"));
    }

    [Fact]
    public void QuestionDroppedAwayComesBackDroppedHomeGrowsTheLastItemLevel31()
    {
        // Dropped at (3, 3), the question returns to (0, 0). Dropped at (0.1, 0), it hides, and
        // Item3 at (1, 0) grows to 1.17.
        string o = Level(31, "drag Question31 3 3", "show Question31", "drag Question31 0.1 0", "show Question31", "show Item3");
        Assert.Contains("Question31 active=True pos=(0.00, 0.00, 0.00)", o);
        Assert.Contains("Question31 active=False", o);
        Assert.Contains("Item3 active=True pos=(1.00, 0.00, 0.00) scale=(1.17, 1.17, 1.17)", o);
    }

    [Fact]
    public void HamsterRunsToAHoleAndOnlyTheHammerDroppedOnItHurtsItLevel32()
    {
        // 0.5 s after a tap, the Hamster is at (2, -2) at 0.7 scale. The Hammer at (5, 5) hurts
        // nothing, while at (2, -2) it shows HamsterHurt and a Star clone at (-2, 7.83).
        string o = Level(32, "click Hamster", "wait 0.5", "show Hamster", "drag Hammer 5 5", "show HamsterHurt", "drag Hammer 2 -2", "wait 0.2", "show HamsterHurt", "show Star(Clone)");
        Assert.Contains("Hamster active=True pos=(2.00, -2.00, 0.00) scale=(0.70, 0.70, 0.70)", o);
        Assert.Contains("HamsterHurt active=False", o);
        Assert.Contains("HamsterHurt active=True", o);
        Assert.Contains("Star(Clone) active=True pos=(-2.00, 7.83, 0.00)", o);
        // With the Hammer missing, the Hamster is expected both at scale 1 and at 0.7 across the
        // checks made 1.5 s and 2 s after the tap.
        o = Level(32, "click Hamster", "wait 0.5", "drag Hammer 5 5", "wait 1", "show Hamster", "wait 0.5", "show Hamster");
        Assert.Contains("scale=(1.00, 1.00, 1.00)", o);
        Assert.Contains("scale=(0.70, 0.70, 0.70)", o);
    }

    [Fact]
    public void HouseOpensAndChickenTurnsThenLeavesLevel38()
    {
        // Measured from the start: House is hidden at 0.5 s and shown at 1.1 s. Chicken has x
        // scale -2.8 at 4.3 s and is hidden at 9.3 s.
        string o = Level(38, "wait 0.5", "show House", "wait 0.6", "show House", "wait 3.2", "show Chicken", "wait 5", "show Chicken");
        Assert.Contains("House active=False", o);
        Assert.Contains("House active=True", o);
        Assert.Contains("Chicken active=True pos=(0.00, 0.00, 0.00) scale=(-2.80, 2.80, 2.80)", o);
        Assert.Contains("Chicken active=False", o);
        Assert.Contains("animation=Level38", Playing("HouseAnim"));
    }

    [Fact]
    public void PaintFadesAndEighthCleanLoadsLevel43_1()
    {
        // The first click turns Paint yellow. Clicks two to seven load nothing, and the eighth
        // loads Level43.1.
        string o = Level(43, "click Paint", "show Paint");
        Assert.Contains("color=RGBA(1.000, 1.000, 0.000, 1.000)", o);
        o = Play.More("click Paint", "click Paint", "click Paint", "click Paint", "click Paint", "click Paint");
        Assert.DoesNotContain("LoadScene", o);
        Assert.Contains("LoadScene: Level43.1", Play.More("click Paint"));
    }

    [Fact]
    public void BothLampsGreenOpenTheBoxLevel44()
    {
        // After Above twice and Below once, Above shows the orange sprite and Gift stays hidden
        // 1.1 s later. One more click on Above shows Gift and hides Lid, and Box44 plays
        // Lv44_Open.
        string o = Level(44, "click Above", "click Above", "click Below", "wait 1.1", "show Gift", "show Above");
        Assert.Contains("Gift active=False", o);
        Assert.Contains("sprite=orange", o);
        o = Play.More("click Above", "wait 1.1", "show Gift", "show Lid", "show Above");
        Assert.Contains("Gift active=True", o);
        Assert.Contains("Lid active=False", o);
        Assert.Contains("animation=Lv44_Open", Playing("Box44"));
    }

    [Fact]
    public void TappedChoiceShakesBackAllDraggedShowGodLevel45()
    {
        string o = Level(45, "click Choice2", "wait 0.4", "show Choice2", "wait 1.5", "show Choice2", "show God");
        // Only the second output line is checked here: it must not show Choice2 at (-0.5, -3),
        // though a later dump 1.9 s after the tap must.
        Assert.DoesNotContain("Choice2 active=True pos=(-0.50, -3.00, 0.00)", o.Split('\n')[1]);
        Assert.Contains("Choice2 active=True pos=(-0.50, -3.00, 0.00)", o);
        Assert.Contains("God active=False", o);
        // Choices 1 to 4, dragged in turn with 1 s between drags, show God and Answer45 and hide
        // the Choices group.
        o = Play.More("drag Choice1 2 2", "wait 1", "drag Choice2 2 1", "wait 1", "drag Choice3 2 0", "wait 1", "drag Choice4 1 0", "show God", "show Answer45", "show Choices");
        Assert.Contains("God active=True", o);
        Assert.Contains("Answer45 active=True", o);
        Assert.Contains("Choices active=False", o);
        // Choice3 dragged alone to (0.5, -3) is not left there 0.4 s later.
        o = Level(45, "drag Choice3 0.5 -3", "wait 0.4", "show Choice3");
        Assert.Contains("Choice3 active=True", o);
        Assert.DoesNotContain("pos=(0.50, -3.00", o);
    }

    [Fact]
    public void ReleasedPigCoolsDownHeldThreeSecondsLoadsLevel48_1()
    {
        // Holding for 1 s and then releasing tints PigHead (0, 0.77, 0.215), and nothing loads in
        // the next 3 s. A 3.1 s hold loads Level48.1.
        string o = Level(48, "down Pig", "wait 1", "up Pig", "show PigHead", "wait 3");
        Assert.Contains("color=RGBA(0.000, 0.770, 0.215, 1.000)", o);
        Assert.DoesNotContain("Level48.1", o);
        Assert.Contains("LoadScene: Level48.1", Play.More("down Pig", "wait 3.1"));
    }

    [Fact]
    public void TapsInOneFrameDoNotCountTheThirdTapAfterThemWakesTheDogLevel49()
    {
        // Five taps with no wait leave Dog2 hidden, and so do two more taps 0.1 s apart. A third
        // such tap shows Dog2 and hides Dog1.
        string o = Level(49, "click Dog1", "click Dog1", "click Dog1", "click Dog1", "click Dog1", "show Dog2");
        Assert.Contains("Dog2 active=False", o);
        o = Play.More("wait 0.1", "click Dog1", "wait 0.1", "click Dog1", "show Dog2");
        Assert.Contains("Dog2 active=False", o);
        o = Play.More("wait 0.1", "click Dog1", "show Dog2", "show Dog1");
        Assert.Contains("Dog2 active=True", o);
        Assert.Contains("Dog1 active=False", o);
    }

    [Fact]
    public void HenJumpsLevel57()
    {
        // The Hen is at height 1 at 1.25 s and back at 0 at 1.75 s.
        string o = Level(57, "wait 1.25", "show Hen", "wait 0.5", "show Hen");
        Assert.Contains("Hen active=True pos=(0.00, 1.00, 0.00)", o);
        Assert.Contains("Hen active=True pos=(0.00, 0.00, 0.00)", o);
    }

    [Fact]
    public void GiraffeFollowsTheDragLevel86()
    {
        // The Giraffe ends at the drag point (1, 2).
        Assert.Contains("Giraffe active=True pos=(1.00, 2.00, 0.00)", Level(86, "drag Giraffe 1 2", "show Giraffe"));
    }
}
