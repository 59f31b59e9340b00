/*
 * Builds the Brain Test menu scene in code. A GameController gets level data read from text files,
 * one prefab per level, and win, skip and tip dialogs. Each public Text field is filled by
 * reflection and placed by its name. Buttons, the level selector, the menu screen with music,
 * sound and language controls, and the promo and premium screens are then wired to GameController
 * methods. Dialog<T> also serves the lobby and meeting scenes.
 */
using System;
using System.IO;
using Framework.Audio;
using UnityEngine;
using UnityEngine.UI;

public static class BrainMenu
{
    public static string promoUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "promo", "games.json")).AbsoluteUri;
}

static partial class Scenes
{
    /// <summary>
    /// Dialogs start inactive and get an Overlay image plus a Content child; callers add their
    /// buttons under content.
    /// </summary>
    static T Dialog<T>(string name, GameObject parent) where T : RateDialog
    {
        var dialog = Build.Off(Build.Ui(name, parent)).AddComponent<T>();
        dialog.overlay = Build.Image("Overlay", dialog.gameObject);
        dialog.content = Build.Ui("Content", dialog.gameObject).transform;
        return dialog;
    }

    static void BrainTestMainMenu()
    {
        Build.Camera();
        Build.Object("AdmobController", null, typeof(AdmobController));
        var sfx = Build.Object("AudioManager").AddComponent<AudioManager>();
        sfx.source = sfx.gameObject.AddComponent<AudioSource>();
        var goc = Build.Object("GOController").AddComponent<GOControllerBase>();
        goc.appName = "Brain Test";
        goc.musicSource = goc.gameObject.AddComponent<AudioSource>();

        var canvas = Build.Ui("Canvas");
        var gc = Build.Object("GameController").AddComponent<GameController>();
        gc.rootCanvas = canvas.GetComponent<RectTransform>();
        string res = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
        // Both key files are read from Assets/Resources beside the executable; if a file is
        // missing, ReadAllText throws and the scene build stops.
        gc.levelInfoKeyText = new TextAsset(File.ReadAllText(Path.Combine(res, "LevelInfoKeys.txt")));
        gc.langKeysText = new TextAsset(File.ReadAllText(Path.Combine(res, "LangKeys.txt")));
        gc.levelPrefabs = new GameObject[GameController.TOTAL_LEVELS];
        gc.circlePrefab = Build.Prefab(new GameObject("Circle"));
        // Levels are numbered from 1 but stored from index 0, so level 1 lands in levelPrefabs[0].
        for (int i = 1; i <= GameController.TOTAL_LEVELS; i++)
            gc.levelPrefabs[i - 1] = LevelPrefab(i);

        gc.winDialog = Dialog<WinDialog>("WinDialog", canvas);
        gc.skipDialog = Dialog<SkipDialog>("SkipDialog", canvas);
        gc.tipDialog = Dialog<TipDialog>("TipDialog", canvas);
        gc.onDead = Build.Off(Build.Ui("OnDead", canvas));
        gc.menuScreen = Build.Off(Build.Ui("MenuScreen", canvas)).transform;
        var menu = gc.menuScreen.gameObject;
        // Each public Text field of GameController gets a Text object with the field's name. This
        // needs the dialogs, OnDead and MenuScreen above to exist already.
        foreach (var f in typeof(GameController).GetFields())
            if (f.FieldType == typeof(Text))
            {
                string n = f.Name;
                // Prefixes are tested in order: onDead, then win, then Tip anywhere or a tip
                // prefix, then skip, then the menu settings. A field named winTip goes to the win
                // dialog, and any name that matches none of these goes on the canvas.
                var parent = n.StartsWith("onDead") ? gc.onDead : n.StartsWith("win") ? gc.winDialog.content.gameObject
                    : n.Contains("Tip") || n.StartsWith("tip") ? gc.tipDialog.content.gameObject : n.StartsWith("skip") ? gc.skipDialog.content.gameObject
                    : n.StartsWith("music") || n.StartsWith("sound") || n.StartsWith("rate") || n.StartsWith("lang") ? menu : canvas;
                f.SetValue(gc, Build.Text(n, parent, ""));
            }

        Build.Button("ReplayButton", gc.winDialog.content.gameObject, gc.OnSkipClick);
        Build.Button("CloseWinButton", gc.winDialog.content.gameObject, gc.winDialog.Hide);
        Build.Button("SkipLevelButton", canvas, gc.skipDialog.Show);
        Build.Button("SkipYesButton", gc.skipDialog.content.gameObject, gc.OnReplayClick);
        Build.Button("SkipNoButton", gc.skipDialog.content.gameObject, gc.skipDialog.Hide);
        Build.Button("TipButton", canvas, gc.OnTipClick);
        Build.Button("GetTipButton", gc.tipDialog.content.gameObject, gc.OnRewardedVideo);
        Build.Button("CloseTipButton", gc.tipDialog.content.gameObject, gc.tipDialog.Hide);
        gc.part2 = Build.Button("Part2Button", canvas, gc.PlayPart2).gameObject;

        gc.levelSelectorCG = Build.Add<CanvasGroup>("LevelSelector", canvas);
        gc.levelsGrid = Build.Add<GridLayoutGroup>("LevelsGrid", gc.levelSelectorCG.gameObject);
        // The level grid has five columns per row.
        gc.levelsGrid.constraintCount = 5;
        for (int i = 1; i <= GameController.TOTAL_LEVELS; i++)
        {
            var levelButton = Build.Button("LevelButton" + i, gc.levelsGrid.gameObject).gameObject.AddComponent<LevelButton>();
            // Each level button calls its own OnClick rather than a GameController method.
            levelButton.GetComponent<Button>().onClick.AddListener(levelButton.OnClick);
        }
        Build.Button("CloseLevelSelector", gc.levelSelectorCG.gameObject, gc.HideLevelSelector);
        // Deactivated only after its grid, level buttons and close button exist, so they are built
        // but stay hidden.
        gc.levelSelectorCG.gameObject.SetActive(false);
        Build.Button("LevelsButton", canvas, gc.ShowLevelSelector);

        Build.Button("MenuButton", canvas, gc.ShowMenuScreen);
        Build.Button("CloseMenuButton", menu, gc.HideMenuScreen);
        gc.blockClick = Build.Off(Build.Ui("BlockClick", canvas));
        var music = Build.Button("MusicButton", menu).gameObject.AddComponent<ButtonMusic>();
        music.on = Build.Ui("MusicOn", music.gameObject);
        music.off = Build.Ui("MusicOff", music.gameObject);
        music.GetComponent<Button>().onClick.AddListener(music.OnClick);
        var sound = Build.Button("SoundButton", menu).gameObject.AddComponent<ButtonSound>();
        sound.on = Build.Ui("SoundOn", sound.gameObject);
        sound.off = Build.Ui("SoundOff", sound.gameObject);
        sound.GetComponent<Button>().onClick.AddListener(sound.OnClick);
        Build.Button("RateButton", menu, gc.OnRateClick);
        Build.Button("OtherGamesButton", menu, gc.PlayOtherGamesClick);
        Build.Button("QuitButton", menu, gc.CloseGame);
        gc.removeAdButton = Build.Button("RemoveAdButton", menu, gc.RemoveAdClick).gameObject;

        gc.langConfigs = new LangConfigs();
        gc.languages = new[] { SystemLanguage.English, SystemLanguage.Chinese };
        gc.langItems = new LanguageItem[2];
        // Index 0 is English and index 1 is Chinese. Each gets a config with its display name and
        // a button named from the enum, such as LangEnglish, with green as its selected colour.
        for (int i = 0; i < 2; i++)
        {
            gc.langConfigs.langConfigs.Add(new LangConfig { language = gc.languages[i], name = i == 0 ? "English" : "中文" });
            var item = Build.Button("Lang" + gc.languages[i], menu).gameObject.AddComponent<LanguageItem>();
            item.text = Build.Text("Text", item.gameObject, "");
            item.selectedColor = Color.green;
            item.GetComponent<Button>().onClick.AddListener(item.OnClick);
            gc.langItems[i] = item;
        }

        var promo = Build.Object("PromoController").AddComponent<PromoController>();
        promo.linkUrl = BrainMenu.promoUrl;
        // Built without a parent and turned into a prefab, so the promo controller gets a template
        // rather than a visible item.
        var promoItem = Build.Button("PromoItem", null).gameObject.AddComponent<PromoItem>();
        promoItem.nameText = Build.Text("Name", promoItem.gameObject, "");
        promoItem.GetComponent<Button>().onClick.AddListener(promoItem.PlayClick);
        promo.promoItemPrefab = Build.Prefab(promoItem.gameObject).GetComponent<PromoItem>();
        gc.promoScreen = Build.Off(Build.Ui("PromoScreen", canvas));
        gc.promoContent = Build.Ui("PromoContent", gc.promoScreen).transform;
        Build.Button("ClosePromoButton", gc.promoScreen, gc.HidePromoScreen);
        Build.Button("PromoButton", menu, gc.ShowPromoScreen);
        gc.premiumScreen = Build.Off(Build.Ui("PremiumScreen", canvas));
        Build.Button("GoPremiumButton", gc.premiumScreen, gc.GoPremiumClick);
        Build.Button("ClosePremiumButton", gc.premiumScreen, gc.HidePremium);
        Build.Button("PremiumButton", menu, gc.ShowPremium);
    }
}
