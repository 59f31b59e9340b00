/*
 * Runs the home screen: plays menu music, opens the customize panel half a second after Start, and
 * shows the leaderboard panel only when GameManager's show_leaderboard flag is true. Button
 * handlers play the click sound and then open a dialog, request the Tips reward video or load the
 * brain-test scene. The crewmate and impostor buttons both just open the same customize panel.
 */
using UnityEngine;

public class HomeController : BaseController
{
    public AudioClip menuClip, buttonClip;
    public CustomizeManager Customize;
    public SettingDialog Store, RoleSelect;
    public Transform leaderboardPanel;

    private void Start()
    {
        SoundManager.instances.PlayMusic(this.menuClip, 0.6f);
        // The delayed Show is guarded by CustomizeManager's open flag, so if the panel is already
        // open by then, this call does nothing.
        Timer.CallDelay(delegate()
        {
            this.Customize.Show();
        }, 0.5f);
        this.leaderboardPanel.gameObject.SetActive(GameManager.GetBool("show_leaderboard"));
    }

    public void OnBuyClick()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        this.Store.Show();
    }

    public void OnPlayClick()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        this.RoleSelect.Show();
    }

    public void OnOpenATip()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        SharedData.WatchRewardVideo("Tips");
    }

    public void OnCrewmateClick()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        this.Customize.Show();
    }

    public void OnImpostorClick()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        this.Customize.Show();
    }

    public void OnBrainTestClick()
    {
        SoundManager.instances.PlaySound(this.buttonClip, 1f);
        ScreenExit.Inst.LoadScene("BrainTest_MainMenu", 0.25f);
    }

    private void Update()
    {
    }
}
