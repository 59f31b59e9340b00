using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameController : BaseController
{
    public GameObject[] levelPrefabs;
    public GameObject circlePrefab;
    public WinDialog winDialog;
    public TipDialog tipDialog;
    public SkipDialog skipDialog;
    public TextAsset levelInfoKeyText;
    public TextAsset langKeysText;
    public Text comingText;
    public Text questionText;
    public Text winMessageText;
    public Text hintMessageText;
    public Text levelText;
    public Text keyBalanceText;
    public Text languageTitleText;
    public Text musicText;
    public Text soundText;
    public Text rateText;
    public Text winTitleText;
    public Text skipTitleText;
    public Text skipMessageText;
    public Text tipTitleText;
    public Text tipGetTipText;
    public Text skipGetTipText;
    public Text onDeadTipText;
    public Text onDeadContinueText;
    public GameObject onDead;
    public GameObject part2;
    public CanvasGroup levelSelectorCG;
    public GridLayoutGroup levelsGrid;
    public RectTransform rootCanvas;

    public LangConfigs langConfigs;
    public LanguageItem[] langItems;
    public SystemLanguage[] languages;
    public Transform menuScreen;
    public GameObject removeAdButton;
    public GameObject promoScreen;
    public GameObject premiumScreen;
    public Transform promoContent;


    public GameObject blockClick;

    public static Dictionary<string, string> textContents;

    [HideInInspector]
    public bool completed;
    [HideInInspector]
    public bool interactable;
    [HideInInspector]
    public bool usedHint;

    public static GameController instance;
    public int level;
    public bool notInstantiateLevel;

    private int screenWidth;

    private int numKeys;

    public const int TOTAL_LEVELS = 100;

    public int NumKeys
    {
        get
        {
            return numKeys;
        }
        set
        {
            numKeys = value;
        }
    }

    private Vector3 questionTextPosition;

    #region implement base controller
    protected override void Awake()
    {
        base.Awake();
        if (instance == null)
            instance = this;
        else
            Destroy(this.gameObject);
        Initialize();
        UpdateSelectedLanguageItem();
        UpdateKeyBalance();
    }

    private void Start()
    {
        OnComplete();
        UpdateLanguage();
    }
    #endregion

    public void ResetLevel()
    {
        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("Object");
        for (int i = 0; i < gameObjs.Length; i++)
            Destroy(gameObjs[i]);

        completed = false;
        #if !UNITY_ANDROID
        level = Mathf.Clamp (level, 0, TOTAL_LEVELS - 1);
        #else
        level = (level >= levelPrefabs.Length) ? 0 : level;
        #endif
        levelText.text = (level + 1).ToString();
        Transform levelTrans = rootCanvas.transform;
        if(!notInstantiateLevel)
            Instantiate(levelPrefabs[level], levelTrans.position, levelTrans.rotation).name = "Level";
        winMessageText.text = GetContent("GOODJOB", level) + "\n" + GetContent("WORD" + (level + 1).ToString(), level);
        if (winDialog)
            winDialog.OnShow();
    }

    public void ShowLevelSelector()
    {
        Transform root = levelsGrid.transform;
        Button[] buttons = root.GetComponentsInChildren<Button>(true);
        for (int i = 0; i < buttons.Length; i++)
            buttons[i].gameObject.SetActive(level >= i);
        Button button = buttons[Mathf.Clamp(level, 0, buttons.Length - 1)];

        RectTransform buttonRT = button.GetComponent<RectTransform>();
        int columns = levelsGrid.constraintCount;
        int row = level / columns;
        int column = level % columns;
        int offsetByDot = 50;
        if (screenWidth < 640)
            offsetByDot = 25;
        buttonRT.anchoredPosition = new Vector2((screenWidth/2-20)*4/3-(columns-1-column)*offsetByDot+80, (screenWidth/2+35)*4/5-row*offsetByDot);
        button.OnSelect(null);
        DOTween.Init();
        levelSelectorCG.gameObject.SetActive(true);
        levelSelectorCG.alpha = 0;
        levelSelectorCG.DOFade(1, 0.75f).OnComplete(()=> interactable = true);
    }

    public void HideLevelSelector()
    {
        if (level % 10 == 0)
            AdmobController.instance.ShowInterstitial();
        DOTween.Init();
        levelSelectorCG.DOFade(0, 0.75f).OnComplete(() => 
        {
            interactable = false;
            levelSelectorCG.gameObject.SetActive(false);
        });
    }

    private void Update()
    {
        if(part2)
        {
            if(level >= 50)
            {
                part2.SetActive(true);
            }
            else
            {
                part2.SetActive(false);
            }
        }    
    }

    public void OnComplete()
    {
        if (completed)
            return;
        OnSelectedLanguage(Sound.instance.systemLanguage);
        completed = true;

        if (onDead)
            onDead.SetActive(false);

        level++;
        if(level % 10 == 0)
        {
            Gameservice.ReportAchievement("ACHIEVEMENT_ID_1", 100.0f);
            Gameservice.ReportAchievement("ACHIEVEMENT_ID_2", 10.0f);
        }
        QuickSaveDataManager.instance.Save("level", level);
        if (!level.Equals(PlayerPrefs.GetInt(CONST_DEFINE.linearLevelTotalStr, 0)))
            ResetLevel();

    }

    public void OnReplayClick()
    {
        skipDialog.gameObject.SetActive(false);
        skipDialog.Hide();
        winDialog.Hide();
        this.OnComplete();
    }

    public void OnSkipClick()
    {
        if (level >= 2)
        {
            level -= 2;
            skipDialog.gameObject.SetActive(false);
            skipDialog.Hide();
            winDialog.Hide();
            this.OnComplete();
        }
    }

    public void OnRateClick()
    {
        OpenRateSite();
    }

    public void OnTipClick()
    {
        tipDialog.Show();
    }

    private void UpdateKeyBalance()
    {
        keyBalanceText.text = PlayerPrefs.GetInt("key-balance", 0) + "";
    }

    public void OnRewardedVideo()
    {
        AdmobController.instance.ShowRewardedAd();
    }

    public void UpdateLanguage()
    {
        SystemLanguage language = langConfigs.langConfigs[PlayerPrefs.GetInt("lang-idx")].language;
        GetTextContents(languages[PlayerPrefs.GetInt("lang-idx")], System.Text.Encoding.UTF8);
        textContents = Sound.instance.textContents;
        Sound.instance.systemLanguage = language;
        if (comingText != null)
            comingText.text = GetContent("COMING", level);
        if (questionText != null)
            questionText.text = GetContent("QUESTION", level);
        if(winMessageText != null)
            winMessageText.text = GetContent("GOODJOB", level) + "\n" + GetContent("WORD" + (level + 1).ToString(), level);
        if(musicText != null)
            musicText.text = GetContent("MUSIC", 0);
        if (soundText)
            soundText.text = GetContent("SOUND", 0);
        if (rateText != null)
            rateText.text = GetContent("RATE", 0);
        if (winTitleText != null)
            winTitleText.text = GetContent("WIN", level);
        if (skipTitleText != null)
            skipTitleText.text = GetContent("CONFIRM", 0);
        if (skipMessageText != null)
            skipMessageText.text = GetContent("SKIP", 0);
        if (tipTitleText != null)
            tipTitleText.text = GetContent("TIPTITLE", 0);
        if (tipGetTipText != null)
            tipGetTipText.text = GetContent("TIPGETTIP", 0);
        if (skipGetTipText != null)
            skipGetTipText.text = GetContent("TIPGETSKIP", 0);
        if (onDeadTipText != null)
            onDeadTipText.text = GetContent("FAIL", 0);
        if (onDeadContinueText != null)
            onDeadContinueText.text = GetContent("CONTINUE", 0);
        if (keyBalanceText != null)
            keyBalanceText.text = PlayerPrefs.GetInt("key-balance", 0)+"";
        if (languageTitleText != null)
            languageTitleText.text = GetContent("LANGUAGE", 0);
        if (Application.platform == RuntimePlatform.WebGLPlayer && removeAdButton)
            removeAdButton.SetActive(false);
        if(level % 10 == 0)
        {
            Gameservice.ReportAchievement("ACHIEVEMENT_ID_1", 100.0f);
            Gameservice.ReportAchievement("ACHIEVEMENT_ID_2", 10.0f);
        }
    }

    public void UpdateSelectedLanguageItem()
    {
        foreach (LanguageItem item in langItems)
            item.SetSelected(item.language == langConfigs.langConfigs[PlayerPrefs.GetInt("lang-idx")].language);
        Sound.instance.systemLanguage = langConfigs.langConfigs[PlayerPrefs.GetInt("lang-idx")].language;
    }

    public void OnLanguageSelected(SystemLanguage systemLanguage)
    {
        List<LangConfig> configs = langConfigs.langConfigs.FindAll(x => x.language == systemLanguage);
        PlayerPrefs.SetInt("lang-idx", langConfigs.langConfigs.IndexOf(configs[Random.Range(0, configs.Count)]));
        OnSelectedLanguage(systemLanguage);
        UpdateSelectedLanguageItem();
        UpdateLanguage();
    }

    public string GetContent(string key, int index)
    {
        string langTag = PlayerPrefs.GetString("language-selected", (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) ? "Chinese" : "English");
        if (langTag.Equals("English"))
            return textContents[key + "-" + index + "-default"];
        return textContents[key + "-" + index + "-" + langTag];
    }

    public void ShowMenuScreen()
    {
        menuScreen.gameObject.SetActive(true);
        menuScreen.GetComponent<RectTransform>().DOPivotX(0.5f, .35f);
        blockClick.SetActive(true);
    }

    public void HideMenuScreen()
    {
        menuScreen.GetComponent<RectTransform>().DOPivotX(0, .35f).OnComplete(() =>
        {
            menuScreen.gameObject.SetActive(false);
        });
        blockClick.SetActive(false);
    }

    public void ShowPromoScreen()
    {
        promoScreen.SetActive(true);
        blockClick.SetActive(true);
    }

    public void HidePromoScreen()
    {
        promoScreen.SetActive(false);
        blockClick.SetActive(false);
    }

    public void ShowPremium()
    {
        premiumScreen.SetActive(true);
    }

    public void HidePremium()
    {
        premiumScreen.SetActive(false);
    }

    public void GoPremiumClick()
    {
        HidePremium();
        foreach (PromoItem promo in promoContent.GetComponentsInChildren<PromoItem>(true))
        {
            if (promo.appID.Equals("com.examplestudio.placer.go.click"))
            {
                Application.OpenURL("market://details?id=" + promo.appID);
                break;
            }
        }
    }

    public void PlayOtherGamesClick()
    {
        Application.OpenURL("market://developer?id=Example+Games");
    }

    public void RemoveAdClick()
    {
        IAPManager.instance.BuyRemoveAds();
    }

    public void PlayPart2()
    {
        level = Mathf.Clamp(level, 51, levelPrefabs.Length - 1);
        Gameservice.ReportAchievement("ACHIEVEMENT_ID_3", 100.0f);
        ResetLevel();
    }

    public void CloseGame()
    {
        Application.Quit();
    }

    public static float PassedTime
    {
        get
        {
            return Time.timeSinceLevelLoad;
        }
    }

    private void Initialize()
    {
        PlayerPrefs.SetInt(CONST_DEFINE.linearLevelTotalStr, levelPrefabs.Length);
        level = Mathf.Clamp(QuickSaveDataManager.instance.Load("level", 0), 0, levelPrefabs.Length - 1) - 1;
        for (int i = 0; i < langItems.Length; i++)
        {
            langItems[i].SetLanguage(langConfigs.langConfigs[i].language);
            langItems[i].SetText(langConfigs.langConfigs[i].name);
        }
    }

    private void OnSelectedLanguage(SystemLanguage language)
    {
        PlayerPrefs.SetString("language-selected", language.ToString());
        GetTextContents(language, Encoding.UTF8);
        textContents = Sound.instance.textContents;
    }

    private void GetTextContents(SystemLanguage language, Encoding encoding)
    {
        if (Sound.instance.textContents.Count > 0)
            return;
        foreach (TextAsset textAsset in new TextAsset[] { levelInfoKeyText, langKeysText })
        {
            foreach (string line in textAsset.text.Split('\n'))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                    Sound.instance.textContents[line.Substring(0, index)] = line.Substring(index + 1).TrimEnd('\r');
            }
        }
    }

    private void OpenRateSite()
    {
        Application.OpenURL("market://details?id=com.examplestudio.braintest");
    }
}
