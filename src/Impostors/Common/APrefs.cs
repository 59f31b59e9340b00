/*
 * Static accessors that keep game and appearance settings in Unity's PlayerPrefs. Each property
 * reads its own key and falls back to a default when that key has never been set, and it stores
 * the value on assignment. Nothing is cached in the class, so every read goes back to PlayerPrefs
 * and a value set from anywhere is seen at once. GetVoteTime turns the stored vote-time choice
 * into seconds.
 */
using UnityEngine;

public class APrefs
{
	public static int ColorIndex
	{
		get
		{
			return PlayerPrefs.GetInt("ColorIndex", 0);
		}
		set
		{
			PlayerPrefs.SetInt("ColorIndex", value);
		}
	}

	public static int HatIndex
	{
		get
		{
			return PlayerPrefs.GetInt("HatIndex", 0);
		}
		set
		{
			PlayerPrefs.SetInt("HatIndex", value);
		}
	}

	public static float PlayerSpeed
	{
		get
		{
			return PlayerPrefs.GetFloat("PlayerSpeed", 1.2f);
		}
		set
		{
			PlayerPrefs.SetFloat("PlayerSpeed", value);
		}
	}

	public static int KillCooldown
	{
		get
		{
			return PlayerPrefs.GetInt("KillCooldown", 30);
		}
		set
		{
			PlayerPrefs.SetInt("KillCooldown", value);
		}
	}

	public static int NumPlayers
	{
		get
		{
			return PlayerPrefs.GetInt("NumPlayers", 10);
		}
		set
		{
			PlayerPrefs.SetInt("NumPlayers", value);
		}
	}

	public static int EmergencyMeetings
	{
		get
		{
			return PlayerPrefs.GetInt("EmergencyMeetings", 1);
		}
		set
		{
			PlayerPrefs.SetInt("EmergencyMeetings", value);
		}
	}

	public static int EmergencyCooldown
	{
		get
		{
			return PlayerPrefs.GetInt("EmergencyCooldown", 15);
		}
		set
		{
			PlayerPrefs.SetInt("EmergencyCooldown", value);
		}
	}

	public static int RoleMode
	{
		get
		{
			return PlayerPrefs.GetInt("RoleMode", 0);
		}
		set
		{
			PlayerPrefs.SetInt("RoleMode", value);
		}
	}

	public static int NumImpostors
	{
		get
		{
			return PlayerPrefs.GetInt("NumImpostors", 2);
		}
		set
		{
			PlayerPrefs.SetInt("NumImpostors", value);
		}
	}

	/// <summary>
	/// Holds a choice index, not seconds; GetVoteTime maps it to a duration. The key differs from
	/// the property name, so changing the key string would stop earlier saved values from being
	/// read.
	/// </summary>
	public static int VoteTime
	{
		get
		{
			return PlayerPrefs.GetInt("VoteTime2", 1);
		}
		set
		{
			PlayerPrefs.SetInt("VoteTime2", value);
		}
	}

	public static bool ConfirmEjects
	{
		get
		{
			// Stored as an int because PlayerPrefs has no bool type; any value above zero reads as
			// true, and the default of 1 makes this true until it is set false.
			return PlayerPrefs.GetInt("ConfirmEjects", 1) > 0;
		}
		set
		{
			PlayerPrefs.SetInt("ConfirmEjects", value ? 1 : 0);
		}
	}

	/// <summary>
	/// Maps VoteTime 0 to 30, 1 to 60 and any other value, including negatives, to 120; for
	/// example, a stored 2 gives 120.
	/// </summary>
	public static int GetVoteTime(int role)
	{
		if (APrefs.VoteTime == 0)
		{
			return 30;
		}
		if (APrefs.VoteTime == 1)
		{
			return 60;
		}
		return 120;
	}
}
