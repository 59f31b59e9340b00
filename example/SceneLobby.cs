/*
 * Builds the lobby scene on top of LobbyBase, which the main menu also uses. LobbyBase sets up a
 * camera and canvas, shared data with a material per player colour and thirteen hats, and a lobby
 * controller. The controller gets a joystick, a live player, the AI prefab and a Start button.
 * LobbyScene then adds a settings dialog with a leave button and a rate dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    static void LobbyScene()
    {
        // The controller is not needed here, so the out value is discarded.
        var canvas = LobbyBase(out _);
        var setting = HomeSetting("SettingDialog", canvas);
        Build.Button("LeaveGame", setting.content.gameObject, setting.LeaveGame);
        Build.Button("Settings", canvas, setting.Show);
        var rate = Dialog<RateDialog>("RateDialog", canvas);
        Build.Button("Close", rate.content.gameObject, rate.Hide);
        Build.Button("Play", rate.content.gameObject, rate.PlayButton);
        Build.Button("RateButton", rate.content.gameObject, rate.RateGame);
        Build.Button("Rate", canvas, rate.Show);
    }

    static GameObject LobbyBase(out LobbyController lobby)
    {
        Build.Camera();
        var canvas = Build.Ui("Canvas");
        var sd = Build.Object("SharedData").AddComponent<SharedData>();
        sd.buttonClip = new AudioClip { name = "button" };
        sd.hasMultiPlayer = true;
        sd.materials = new List<Material>();
        foreach (var c in CPlayer.colors) sd.materials.Add(new Material { name = c.ToString() });
        sd.hats = new List<Hat>();
        // Index 0 is the hat with no sprites; indexes 1 to 12 get a front and a back sprite, such
        // as Hat3 and Hat3Back.
        for (int i = 0; i <= 12; i++) sd.hats.Add(new Hat { front = i == 0 ? null : Build.Sprite("Hat" + i), back = i == 0 ? null : Build.Sprite("Hat" + i + "Back") });
        lobby = Build.Object("Lobby").AddComponent<LobbyController>();
        lobby.sharedData = sd;
        var stick = Build.Ui("AnalogStick", canvas).AddComponent<AnalogStick>();
        stick.background = Build.Ui("Background", stick.gameObject).transform;
        stick.pointer = Build.Ui("Pointer", stick.gameObject).transform;
        // The player is a live object, while the AI is a prefab.
        lobby.player = Players.PlayerObject(null);
        lobby.aiPrefab = Players.AiPrefab();
        lobby.updateSortingLayer = lobby.gameObject.AddComponent<UpdateSortingLayer>();
        Build.Button("Start", canvas, lobby.OnStartClick);
        return canvas;
    }
}
