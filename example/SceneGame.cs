/*
 * Builds the in-game scene. It sets up a controller with a following camera, pathfinding and
 * shared data, and one material per player colour from a hex list. It adds player and AI prefabs,
 * spawn points on a circle, map limits, linked vents, task zones and hidden missions. The canvas
 * gets the joystick, the action buttons with their sprites, impostor notices, report and emergency
 * dialogs and overlays. MeetingUi then adds chat, questions and voting.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    /// <summary>
    /// The world position is set after parenting, so it does not depend on where the parent is; z
    /// is always 0.
    /// </summary>
    static GameObject At(string name, GameObject parent, float x, float y, bool active = true)
    {
        var go = Build.Object(name, parent);
        go.transform.position = new Vector3(x, y);
        // Passing false creates an object already hidden in one call, as the missions do.
        go.SetActive(active);
        return go;
    }

    static Vent MakeVent(string name, float x, float y) => At(name, null, x, y).AddComponent<Vent>();

    static void GameScene()
    {
        var gc = Build.Object("GameController").AddComponent<AGameController>();
        gc.followPlayer = Build.Camera().gameObject.AddComponent<FollowPlayer>();
        gc.followPlayer.smoothSpeed = 0.2f;
        Build.Object("AstarPath", null, typeof(AstarPath));
        gc.sharedData = Build.Object("SharedData").AddComponent<SharedData>();
        // The hex codes follow the order of CPlayer.Colors, since index i names each material.
        var hex = "c51111 132ed1 117f2d ed54ba ef7d0d f5f557 3f474e d6e0f0 6b2fbb 71491e 38fedc 50ef39".Split(' ');
        Build.Object("PlayerManager").AddComponent<PlayerManager>().ColorMaterials = hex.Select((h, i) => new Material { name = ((CPlayer.Colors)i).ToString(),
            color = new Color(Convert.ToInt32(h.Substring(0, 2), 16) / 255f, Convert.ToInt32(h.Substring(2, 2), 16) / 255f, Convert.ToInt32(h.Substring(4), 16) / 255f) }).ToArray();
        gc.playerPrefab = Build.Prefab(Players.PlayerObject(null).gameObject).GetComponent<Player>();
        gc.aiPrefab = Players.AiPrefab();
        var line = Build.Object("PlayerLine");
        foreach (var c in CPlayer.colors)
            At(c.ToString(), line, 1.5f * (float)Math.Cos((int)c * Math.PI / 6), 1.5f * (float)Math.Sin((int)c * Math.PI / 6));
        // The same transform serves as both the player line and the parent of the starting points.
        gc.playerLine = gc.startingPointsParent = line.transform;
        At("StartPosition", null, 0, 0);
        At("vote_center", null, 0, 1);
        At("report_center", null, 0, -1);
        // The limits sit 8 units from the origin in each direction.
        gc.limitLeft = At("LimitLeft", null, -8, 0).transform;
        gc.limitRight = At("LimitRight", null, 8, 0).transform;
        gc.limitTop = At("LimitTop", null, 0, 8).transform;
        gc.limitBottom = At("LimitBottom", null, 0, -8).transform;
        Vent v1 = MakeVent("Vent1", 2.4f, 0), v2 = MakeVent("Vent2", -6, 5), v3 = MakeVent("Vent3", 5, -6);
        // v1 and v2 link to each other, while v3 only leads to v1; the arrow under v2 points from
        // v2 to v3.
        v1.NeighborPoint = v2.transform;
        v2.NeighborPoint = v1.transform;
        v3.NeighborPoint = v1.transform;
        var arrow = At("Arrow", v2.gameObject, -6, 6).AddComponent<Arrow>();
        arrow.fromVent = v2;
        arrow.toVent = v3;
        for (int i = 0; i < 2; i++)
        {
            // Zone 0 is at (-5, 5) and zone 1 at (5, -5), each a 2 by 2 trigger.
            var zone = At("Task" + i, null, i * 10 - 5, 5 - i * 10).AddComponent<BoxCollider2D>();
            zone.isTrigger = true;
            zone.size = new Vector2(2, 2);
            zone.gameObject.AddComponent<TaskTrigger>();
        }
        var missions = Build.Object("Missions");
        for (int i = 0; i < 3; i++)
            At("Mission" + i, missions, 0, 0, false).AddComponent<Mission>().index = i;
        gc.killFlashPrefab = Build.Prefab(Build.Object("KillFlash", null, typeof(SpriteRenderer)));
        // The single player model reuses the kill flash prefab held by the controller.
        Build.Object("PlayerAppearanceManager").AddComponent<PlayerAppearanceManager>().playerModels = new System.Collections.Generic.List<PlayerAppearanceManager.PlayerModel> { new PlayerAppearanceManager.PlayerModel { flashPrefab = gc.killFlashPrefab } };

        var canvas = Build.Ui("Canvas");
        var stick = Build.Ui("AnalogStick", canvas).AddComponent<AnalogStick>();
        stick.background = Build.Image("Background", stick.gameObject).transform;
        stick.pointer = Build.Image("Pointer", stick.gameObject).transform;
        gc.killButton = Build.Button("KillButton", canvas, gc.Kill);
        gc.killButtonImage = gc.killButton.GetComponent<Image>();
        gc.killCoolDownText = Build.Text("KillCoolDown", gc.killButton.gameObject, "");
        gc.ventButton = Build.Button("VentButton", canvas, gc.Vent);
        gc.ventButtonImage = gc.ventButton.GetComponent<Image>();
        gc.reportButton = Build.Button("ReportButton", canvas, gc.ReportBody);
        gc.useButton = Build.Button("UseButton", canvas, gc.OpenEmergencyDialog);
        gc.killButtonEnable = Build.Sprite("kill_on");
        gc.killButtonDisable = Build.Sprite("kill_off");
        gc.ventButtonEnable = Build.Sprite("vent_on");
        gc.ventButtonDisable = Build.Sprite("vent_off");
        gc.oneImpostor = Build.Text("OneImpostor", canvas, "There is 1 impostor").gameObject;
        gc.twoImpostors = Build.Text("TwoImpostors", canvas, "There are 2 impostors").gameObject;
        gc.lightBackImpostor = Build.Image("LightBackImpostor", canvas).transform;
        // The impostor count notices and their light backdrop start hidden.
        foreach (var go in new[] { gc.oneImpostor, gc.twoImpostors, gc.lightBackImpostor.gameObject }) go.SetActive(false);
        var report = Build.Add<ReportBodyDialog>("ReportBodyDialog", canvas).gameObject;
        gc.reportBodyImage = Build.Image("ReportBodyImage", report);
        // Hidden only after its image child has been added.
        report.SetActive(false);
        gc.meetingCallerImage = Build.Image("MeetingCaller", canvas);
        gc.meetingCallerImage.gameObject.SetActive(false);

        gc.emergencyDialog = Build.Ui("EmergencyDialog", canvas);
        gc.emergencyDialogContent = Build.Ui("Content", gc.emergencyDialog).transform;
        for (int i = 0; i < 2; i++) Build.Add<PlayerPreview>("Impostor" + i, gc.emergencyDialogContent.gameObject);
        gc.emergencyButton = Build.Button("EmergencyButton", gc.emergencyDialog, gc.CallEmergencyClick);
        Build.Button("CloseButton", gc.emergencyDialog, gc.CloseEmergencyDialog);
        gc.callLeftText = Build.Text("CallLeft", gc.emergencyDialog, "");
        gc.mustWaitText = Build.Text("MustWait", gc.emergencyDialog, "Crewmates must wait");
        gc.mustWaitTimerText = Build.Text("MustWaitTimer", gc.emergencyDialog, "");
        gc.meetingLeftText = Build.Text("MeetingLeft", gc.emergencyDialog, "");
        gc.emergencyBoxOpen = Build.Image("BoxOpen", gc.emergencyDialog).gameObject;
        gc.emergencyBoxClose = Build.Image("BoxClose", gc.emergencyDialog).gameObject;
        // The dialog is filled first and hidden last, so its children exist but stay off.
        gc.emergencyDialog.SetActive(false);

        var message = Build.Ui("MessageCt", canvas);
        Build.Text("MessageText", message, "");
        gc.gameOverlay = Build.Image("GameOverlay", canvas);
        gc.meetingCallerHandImage = Build.Image("MeetingCallerHand", canvas);
        gc.endOverlay = Build.Image("EndOverlay", canvas);
        gc.endOverlay.gameObject.SetActive(false);
        // Chat, question and vote UI are added to the same canvas and controller.
        MeetingUi(gc, canvas);
    }
}
