using System.Collections.Generic;
using UnityEngine;

public class GameState
{
	public static bool customizeOpenning;

	public static bool emergencyDialogOpenning;

	public static bool settingDialogOpenning;

	public static List<PlayerData> playerDatas;

	public static bool impostorMode;

	public static int voteTime;

	public static List<bool> modeHistory;
}
