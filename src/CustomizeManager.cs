/*
 * Drives the lobby customization panel for the player whose index is in sharedData.editPlayer. The
 * OnChange* button handlers clamp a step into a legal range and then assign a property. Most
 * property setters write into that player's entry in GameState.playerDatas and into APrefs,
 * refresh a label and broadcast through lobbyController. Start needs sharedData set, because it
 * replays the stepper handlers with a zero step to clamp saved values and fill the labels. Show
 * and Close toggle the panel and the banner ads, guarded by the shared GameState.customizeOpenning
 * flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class CustomizeManager : MonoBehaviour
{
	public ScrollRect hatScrollRect;

	public SharedData sharedData;

	public Image hatFront;

	public Image hatBack;

	public Transform colorContent;

	public Image playerMainImage;

	public GameObject[] tabs;

	public Image[] tabBacks;

	public Text playerSpeedText;

	public Text killCooldownText;

	public Text numPlayerText;

	public Text numImpostorText;

	public Text emergencyMeetingText;

	public Text emergencyCooldownText;

	public Text voteTimeText;

	public GameObject previewObj;

	public PlayerPreview playerPreview;

	public LobbyController lobbyController;

	public Transform content;

	public Color selectedColor;

	public Button impostorButton;

	public Button crewmateButton;

	public Button randomButton;

	public Image confirmEjectImage;

	public Sprite checkBoxOff;

	public Sprite checkBoxOn;

	/// <summary>
	/// Setters here do no range checks; callers clamp first, as the OnChange* handlers do.
	/// </summary>
	public float PlayerSpeed
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed;
		}
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed = value;
			APrefs.PlayerSpeed = value;
			this.playerSpeedText.text = GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed.ToString();
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int KillCooldown
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].KillCooldown;
		}
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].KillCooldown = value;
			APrefs.KillCooldown = value;
			this.killCooldownText.text = GameState.playerDatas[this.sharedData.editPlayer].KillCooldown.ToString();
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int NumPlayers
	{
		get
		{
			return GameState.playerDatas.Count;
		}
		// Grows the list with fresh entries from GameState.NewPlayerData or trims from the end
		// until Count equals value; e.g. going from 6 to 4 removes index 5, then index 4.
		set
		{
			while (GameState.playerDatas.Count < value) GameState.playerDatas.Add(GameState.NewPlayerData(GameState.playerDatas.Count));
			while (GameState.playerDatas.Count > value) GameState.playerDatas.RemoveAt(GameState.playerDatas.Count - 1);
			APrefs.NumPlayers = value;
			this.numPlayerText.text = GameState.playerDatas.Count.ToString();
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int NumImposters
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].numImpostors;
		}
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].numImpostors = value;
			APrefs.NumImpostors = value;
			this.numImpostorText.text = GameState.playerDatas[this.sharedData.editPlayer].numImpostors.ToString();
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int EmergencyMeetings
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].emergencyMeetings;
		}
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].emergencyMeetings = value;
			APrefs.EmergencyMeetings = value;
			// Any negative count is shown as Unlimited.
			this.emergencyMeetingText.text = ((GameState.playerDatas[this.sharedData.editPlayer].emergencyMeetings >= 0) ? GameState.playerDatas[this.sharedData.editPlayer].emergencyMeetings.ToString() : "Unlimited");
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int EmergencyCooldown
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].emergencyCooldown;
		}
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].emergencyCooldown = value;
			APrefs.EmergencyCooldown = value;
			// A negative cooldown is shown as Unavailable.
			this.emergencyCooldownText.text = ((GameState.playerDatas[this.sharedData.editPlayer].emergencyCooldown < 0) ? "Unavailable" : GameState.playerDatas[this.sharedData.editPlayer].emergencyCooldown.ToString());
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public int VoteTime
	{
		get
		{
			return GameState.voteTime;
		}
		set
		{
			GameState.voteTime = value;
			// APrefs keeps a bucket, not seconds: 30 or less saves 0, 31 to 60 saves 1, and
			// anything above saves 2; e.g. 45 saves 1.
			APrefs.VoteTime = value <= 30 ? 0 : (value <= 60 ? 1 : 2);
			this.voteTimeText.text = GameState.voteTime.ToString();
			this.lobbyController.SendPlayerDataToAll();
		}
	}

	public bool ConfirmEjects
	{
		get
		{
			return GameState.playerDatas[this.sharedData.editPlayer].confirmEjects;
		}
		// Unlike the other setters, this one does not broadcast, so Start can refresh the checkbox
		// sprite through it without sending anything.
		set
		{
			GameState.playerDatas[this.sharedData.editPlayer].confirmEjects = value;
			APrefs.ConfirmEjects = value;
			this.confirmEjectImage.sprite = (value ? this.checkBoxOn : this.checkBoxOff);
		}
	}

	private void Start()
	{
		for (int i = 0; i < this.tabs.Length; i++)
		{
			// Shows only the tab stored in sharedData.editTab and tints its back; tabBacks needs
			// at least as many entries as tabs.
			this.tabs[i].SetActive(i == this.sharedData.editTab);
			this.tabBacks[i].color = ((i == this.sharedData.editTab) ? this.selectedColor : new Color(0.490196079f, 0f, 1f, 1f));
		}
		if (this.previewObj != null)
		{
			this.previewObj.SetActive(this.sharedData.showPreview);
		}
		// Role buttons are usable only when editing player 0 and sharedData.hasMultiPlayer is set.
		if (this.sharedData.editPlayer == 0)
		{
			this.impostorButton.interactable = sharedData.hasMultiPlayer;
			this.crewmateButton.interactable = sharedData.hasMultiPlayer;
			this.randomButton.interactable = sharedData.hasMultiPlayer;
		}
		else
		{
			this.impostorButton.interactable = false;
			this.crewmateButton.interactable = false;
			this.randomButton.interactable = false;
		}
		this.playerPreview.UpdateSkin(this.sharedData.editPlayer);
		// Each hat button that has a HatImage takes its sprite from it; children without one keep
		// their sprite.
		for (int j = 0; j < this.hatScrollRect.content.childCount; j++)
		{
			GameObject hatButton = this.hatScrollRect.content.GetChild(j).gameObject;
			HatImage hatImage = hatButton.GetComponent<HatImage>();
			if (hatImage != null)
			{
				hatButton.GetComponent<Image>().sprite = hatImage.GetSprite();
			}
		}
		// Zero-step calls clamp persisted values into range and fill every label, and each one
		// also plays the click sound and broadcasts. Impostors are clamped before players, so the
		// impostor limit is based on the current list size.
		this.OnChangePlayerSpeed(0);
		this.OnChangeKillCooldown(0);
		this.OnChangeEmergencyMeetings(0);
		this.OnChangeEmergencyCooldown(0);
		this.OnChangeVoteTime(0);
		this.OnChangeNumImpostors(0);
		this.OnChangeNumPlayers(0);
		// The self-assignment runs the setter only to set the checkbox sprite.
		this.ConfirmEjects = this.ConfirmEjects;
		// Reapplies the saved role mode; in random mode this rerolls the role each time Start
		// runs.
		this.OnRoleModeClick(APrefs.RoleMode);
	}

	public void Show()
	{
		// The shared flag makes repeated Show calls no-ops until Close or OnHatClick clears it.
		if (GameState.customizeOpenning)
		{
			return;
		}
		GameState.customizeOpenning = true;
		if (gameObject != null)
		{
			gameObject.SetActive(true);
		}
		this.playerPreview.UpdateSkin(this.sharedData.editPlayer);
		if (this.previewObj != null)
		{
			this.previewObj.SetActive(this.sharedData.showPreview);
		}
		AdManager.instances.InterBanner.Hide();
		AdManager.instances.BannerAdView.Hide();
	}

	public void Close()
	{
		if (!GameState.customizeOpenning)
		{
			return;
		}
		GameState.customizeOpenning = false;
		if (gameObject != null)
		{
			gameObject.SetActive(false);
		}
		if (this.previewObj != null)
		{
			this.previewObj.SetActive(false);
		}
		// Reset so that the next Show displays the preview again.
		this.sharedData.showPreview = true;
		AdManager.instances.BannerAdView.Show();
		AdManager.instances.InterBanner.Show();
	}

	public void OnTabClick(int index)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Index 3 does not switch tabs: it only scrolls the hat list back to the top and leaves
		// editTab unchanged.
		if (index == 3)
		{
			this.hatScrollRect.verticalScrollbar.value = 1f;
		}
		else
		{
			for (int i = 0; i < this.tabs.Length; i++)
			{
				this.tabs[i].SetActive(i == index);
				this.tabBacks[i].color = ((i == index) ? this.selectedColor : new Color(0.490196079f, 0f, 1f, 1f));
			}
			this.sharedData.editTab = index;
		}
	}

	public void OnHatClick(int index)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Closes the panel the same way Close does, but without its flag check.
		GameState.customizeOpenning = false;
		// The stored value is the button index plus one; e.g. button 0 saves hat 1.
		this.sharedData.hatIndex = index + 1;
		APrefs.HatIndex = index + 1;
		this.playerPreview.UpdateSkin(this.sharedData.editPlayer);
		if (gameObject != null)
		{
			gameObject.SetActive(false);
		}
		if (this.previewObj != null)
		{
			this.previewObj.SetActive(false);
		}
		this.lobbyController.SendPlayerDataToAll();
		AdManager.instances.BannerAdView.Show();
		AdManager.instances.InterBanner.Show();
	}

	public void OnColorClick(int index)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		GameState.playerDatas[this.sharedData.editPlayer].colorIndex = index;
		APrefs.ColorIndex = index;
		this.playerPreview.UpdateSkin(this.sharedData.editPlayer);
		// Every color child needs a Border child, and index must be below colorContent.childCount
		// or GetChild throws.
		foreach (Transform child in this.colorContent)
		{
			child.Find("Border").gameObject.SetActive(false);
		}
		this.colorContent.GetChild(index).Find("Border").gameObject.SetActive(true);
		this.lobbyController.SendPlayerDataToAll();
	}

	public void OnRoleModeClick(int role)
	{
		// Only player 0 can pick a role; for any other player the click is ignored silently, with
		// no sound.
		if (this.sharedData.editPlayer == 0)
		{
			SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
			APrefs.RoleMode = role;
			if (role == 0)
			{
				this.sharedData.isImpostor = true;
			}
			else if (role == 1)
			{
				this.sharedData.isImpostor = false;
			}
			else
			{
				// Any other value picks at random, with a chance of impostors divided by players;
				// e.g. 2 of 8 gives 0.25.
				this.sharedData.isImpostor = UnityEngine.Random.value < ((float)this.NumImposters / (float)GameState.playerDatas.Count);
			}
			this.playerPreview.UpdateSkin(this.sharedData.editPlayer);
			this.lobbyController.SendPlayerDataToAll();
			this.UpdateButtons();
		}
	}

	/// <summary>
	/// Highlights the chosen role's label and icon, and gives the other button the random button's
	/// label color as a neutral color.
	/// </summary>
	private void UpdateButtons()
	{
		if (this.sharedData.isImpostor)
		{
			this.impostorButton.GetComponentInChildren<TMP_Text>(true).color = new Color(0.8f, 0f, 0f, 1f);
			this.impostorButton.transform.Find("Icon").gameObject.SetActive(true);
			this.crewmateButton.GetComponentInChildren<TMP_Text>(true).color = this.randomButton.GetComponentInChildren<TMP_Text>(true).color;
			this.crewmateButton.transform.Find("Icon").gameObject.SetActive(false);
		}
		else
		{
			this.crewmateButton.GetComponentInChildren<TMP_Text>(true).color = new Color(0f, 0f, 0.8f, 1f);
			this.crewmateButton.transform.Find("Icon").gameObject.SetActive(true);
			this.impostorButton.GetComponentInChildren<TMP_Text>(true).color = this.randomButton.GetComponentInChildren<TMP_Text>(true).color;
			this.impostorButton.transform.Find("Icon").gameObject.SetActive(false);
		}
	}

	public void OnChangePlayerSpeed(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Steps by 0.25 between 0.25 and 3; e.g. 1.0 with +1 gives 1.25, and 3.0 with +1 stays 3.
		// The two exact float checks handle the bottom step directly.
		if (GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed == 0.5f && delta == -1)
		{
			this.PlayerSpeed = 0.25f;
			return;
		}
		if (GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed == 0.25f && delta == 1)
		{
			this.PlayerSpeed = 0.5f;
			return;
		}
		this.PlayerSpeed = Mathf.Clamp(GameState.playerDatas[this.sharedData.editPlayer].PlayerSpeed + delta * 0.25f, 0.25f, 3f);
	}

	public void OnChangeKillCooldown(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Whole seconds from 10 to 60, one per click.
		this.KillCooldown = Mathf.Clamp(GameState.playerDatas[this.sharedData.editPlayer].KillCooldown + delta, 10, 60);
	}

	public void OnChangeNumPlayers(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Shrinking is allowed only while players outnumber twice the impostors, which keeps
		// impostors at most half; e.g. 6 players with 3 impostors refuses -1, while any growth
		// passes.
		if (GameState.playerDatas.Count > this.NumImposters * 2 || delta >= 0)
		{
			int numPlayers = GameState.playerDatas.Count;
			this.NumPlayers = Mathf.Clamp(GameState.playerDatas.Count + delta, 4, 10);
			// Nothing more to do unless the list actually grew.
			if (GameState.playerDatas.Count <= numPlayers)
			{
				return;
			}
			// The newest player copies the hat and color of the one before it, then draws random
			// colors from content's children until its color matches no other player's.
			PlayerData playerData = GameState.playerDatas[GameState.playerDatas.Count - 1];
			playerData.colorIndex = GameState.playerDatas[GameState.playerDatas.Count - 2].colorIndex;
			playerData.hatIndex = GameState.playerDatas[GameState.playerDatas.Count - 2].hatIndex;
			while (GameState.playerDatas.Any((PlayerData p) => p.colorIndex == playerData.colorIndex && p != playerData))
			{
				playerData.colorIndex = UnityEngine.Random.Range(0, this.content.childCount);
			}
		}
	}

	public void OnChangeNumImpostors(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// The upper bound is half the players rounded down; e.g. 7 players allows 1 to 3.
		this.NumImposters = Mathf.Clamp(this.NumImposters + delta, 1, GameState.playerDatas.Count / 2);
	}

	public void OnChangeEmergencyMeetings(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// The range is -1 to 3, so one step below 0 reaches -1, which is shown as Unlimited.
		this.EmergencyMeetings = Mathf.Clamp(GameState.playerDatas[this.sharedData.editPlayer].emergencyMeetings + delta, -1, 3);
	}

	public void OnChangeEmergencyCooldown(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// Steps by 1 while at -1 and by 5 otherwise, within -1 to 60; e.g. -1 with +1 gives 0, 0
		// with +1 gives 5, and 0 with -1 gives -5, clamped to -1.
		this.EmergencyCooldown = Mathf.Clamp(GameState.playerDatas[this.sharedData.editPlayer].emergencyCooldown + delta * (this.EmergencyCooldown < 0 ? 1 : 5), -1, 60);
	}

	public void OnChangeVoteTime(int delta)
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		// The step is 15 when the current time is a multiple of 15 and 30 otherwise, kept within
		// 30 to 300; e.g. 30 with +1 gives 45.
		this.VoteTime = Mathf.Clamp(GameState.voteTime + delta * (GameState.voteTime % 15 == 0 ? 15 : 30), 30, 300);
	}

	public void OnChangeConfirmEjects()
	{
		SoundManager.instances.PlaySound(this.sharedData.buttonClip, 1f);
		this.ConfirmEjects = !this.ConfirmEjects;
		// The broadcast happens here because the ConfirmEjects setter does not send.
		this.lobbyController.SendPlayerDataToAll();
	}
}
