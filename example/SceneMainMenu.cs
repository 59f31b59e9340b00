/*
 * Builds the main menu on top of LobbyBase, reusing its shared data and lobby. It adds a
 * HomeController with store, role selection and play, buy, tip and Brain Test buttons, and a
 * hidden player preview. A hidden customisation panel has colour, hat and game setting tabs. The
 * HomeSetting overloads make either a hidden dialog with a close button or a minus, plus and value
 * row.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void MainMenu()
    {
        var canvas = LobbyBase(out var lobby);
        var sd = lobby.sharedData;
        Build.Object("AdmobController").AddComponent<AdmobController>();
        var home = Build.Object("HomeController").AddComponent<HomeController>();
        home.menuClip = new AudioClip { name = "menu" };
        home.buttonClip = sd.buttonClip;
        home.leaderboardPanel = Build.Ui("LeaderboardPanel", canvas).transform;
        home.Store = HomeSetting("Store", canvas);
        home.RoleSelect = HomeSetting("RoleSelect", canvas);
        Build.Button("Crewmate", home.RoleSelect.content.gameObject, home.OnCrewmateClick);
        Build.Button("Impostor", home.RoleSelect.content.gameObject, home.OnImpostorClick);
        Build.Button("Play", canvas, home.OnPlayClick);
        Build.Button("Buy", canvas, home.OnBuyClick);
        Build.Button("Tip", canvas, home.OnOpenATip);
        Build.Button("BrainTest", canvas, home.OnBrainTestClick);

        var preview = Build.Ui("Preview", canvas).AddComponent<PlayerPreview>();
        preview.gameObject.SetActive(false);
        preview.sharedData = sd;
        preview.playerMainImage = Build.Image("Body", preview.gameObject);
        preview.playerDeadImage = Build.Image("Dead", preview.gameObject);
        preview.hatFront = Build.Image("HatFront", preview.gameObject);
        preview.hatBack = Build.Image("HatBack", preview.gameObject);

        var c = Build.Ui("Customize", canvas).AddComponent<CustomizeManager>();
        c.gameObject.SetActive(false);
        home.Customize = c;
        c.sharedData = sd;
        c.lobbyController = lobby;
        c.playerPreview = preview;
        c.previewObj = preview.gameObject;
        c.selectedColor = Color.green;
        Build.Button("Close", c.gameObject, c.Close);
        string[] names = { "Colors", "Hats", "Game" };
        c.tabs = new GameObject[3];
        c.tabBacks = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            // The loop index is copied so each tab's lambda keeps its own value; capturing i
            // directly would give every button the final value 3.
            int tab = i;
            c.tabBacks[i] = Build.Button(names[i] + "Tab", c.gameObject, () => c.OnTabClick(tab)).GetComponent<Image>();
            c.tabs[i] = Build.Ui(names[i], c.gameObject);
        }
        // The colour list is also stored as the panel's general content.
        c.colorContent = c.content = Build.Ui("ColorContent", c.tabs[0]).transform;
        for (int i = 0; i < sd.materials.Count; i++)
        {
            int k = i;
            // One button per material, named after it, with a hidden Border child.
            Build.Ui("Border", Build.Button(sd.materials[i].name, c.content.gameObject, () => c.OnColorClick(k)).gameObject).SetActive(false);
        }
        c.hatScrollRect = Build.Add<ScrollRect>("HatScroll", c.tabs[1]);
        c.hatScrollRect.content = Build.Ui("HatContent", c.hatScrollRect.gameObject).GetComponent<RectTransform>();
        // Starts at 1 to skip the empty hat and passes i - 1, so HatButton1 calls OnHatClick(0).
        for (int i = 1; i < sd.hats.Count; i++)
        {
            int k = i - 1;
            Build.Button("HatButton" + i, c.hatScrollRect.content.gameObject, () => c.OnHatClick(k)).gameObject.AddComponent<HatImage>().hat = sd.hats[i];
        }
        var game = c.tabs[2];
        // Each row returns the Text for the value. PlayerSpeed creates PlayerSpeed-, which calls
        // OnChangePlayerSpeed(-1), PlayerSpeed+, which calls it with 1, and a Text named
        // PlayerSpeed.
        c.playerSpeedText = HomeSetting(game, "PlayerSpeed", c.OnChangePlayerSpeed);
        c.killCooldownText = HomeSetting(game, "KillCooldown", c.OnChangeKillCooldown);
        c.numPlayerText = HomeSetting(game, "NumPlayers", c.OnChangeNumPlayers);
        c.numImpostorText = HomeSetting(game, "NumImpostors", c.OnChangeNumImpostors);
        c.emergencyMeetingText = HomeSetting(game, "EmergencyMeetings", c.OnChangeEmergencyMeetings);
        c.emergencyCooldownText = HomeSetting(game, "EmergencyCooldown", c.OnChangeEmergencyCooldown);
        c.voteTimeText = HomeSetting(game, "VoteTime", c.OnChangeVoteTime);
        c.confirmEjectImage = Build.Button("ConfirmEjects", game, c.OnChangeConfirmEjects).GetComponent<Image>();
        c.checkBoxOn = Build.Sprite("CheckBoxOn");
        c.checkBoxOff = Build.Sprite("CheckBoxOff");
        var roles = new Button[3];
        string[] roleNames = { "ImpostorRole", "CrewmateRole", "RandomRole" };
        for (int i = 0; i < 3; i++)
        {
            int role = i;
            // Role 0 is impostor, 1 is crewmate and 2 is random, matching the fields assigned
            // below.
            roles[i] = Build.Button(roleNames[i], game, () => c.OnRoleModeClick(role));
            Build.Add<TextMeshProUGUI>("Label", roles[i].gameObject);
            Build.Ui("Icon", roles[i].gameObject).SetActive(false);
        }
        c.impostorButton = roles[0];
        c.crewmateButton = roles[1];
        c.randomButton = roles[2];
    }

    static SettingDialog HomeSetting(string name, GameObject parent)
    {
        // Built the same way as Dialog<T>, plus a Close button in the content that hides the
        // dialog.
        var d = Build.Off(Build.Ui(name, parent)).AddComponent<SettingDialog>();
        d.overlay = Build.Image("Overlay", d.gameObject);
        d.content = Build.Ui("Content", d.gameObject).transform;
        Build.Button("Close", d.content.gameObject, d.Hide);
        return d;
    }

    static Text HomeSetting(GameObject parent, string name, System.Action<int> change)
    {
        Build.Button(name + "-", parent, () => change(-1));
        Build.Button(name + "+", parent, () => change(1));
        return Build.Text(name, parent, "");
    }
}
