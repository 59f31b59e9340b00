/*
 * Holds static state shared across scenes: the panel-open flags, the vote time and the player
 * list. The list is built lazily on first access, with APrefs.NumPlayers entries, and that first
 * access also loads voteTime from APrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameState
{
	public static bool customizeOpenning;

	public static bool emergencyDialogOpenning;

	public static bool settingDialogOpenning;

	private static List<PlayerData> datas;

	public static List<PlayerData> playerDatas
	{
		get
		{
			if (datas == null)
			{
				datas = new List<PlayerData>();
				while (datas.Count < APrefs.NumPlayers)
					datas.Add(NewPlayerData(datas.Count));
				voteTime = APrefs.GetVoteTime(0);
			}
			return datas;
		}
	}

	public static PlayerData NewPlayerData(int index)
	{
		// Player 0 takes the saved color and hat. Any other player takes its own index as its
		// color unless that equals the saved color, in which case it takes 0; e.g. a saved color
		// of 3 gives player 3 color 0.
		return new PlayerData { playerIndex = index, colorIndex = index == 0 ? APrefs.ColorIndex : (index == APrefs.ColorIndex ? 0 : index), hatIndex = index == 0 ? APrefs.HatIndex : 0, PlayerSpeed = APrefs.PlayerSpeed, KillCooldown = APrefs.KillCooldown, numImpostors = APrefs.NumImpostors, emergencyMeetings = APrefs.EmergencyMeetings, emergencyCooldown = APrefs.EmergencyCooldown, confirmEjects = APrefs.ConfirmEjects };
	}

	public static bool impostorMode;

	public static int voteTime;

	public static List<bool> modeHistory;
}
