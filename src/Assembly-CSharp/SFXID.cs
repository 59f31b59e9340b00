/*
 * Sound effect names; each name doubles as the clip name under Audio.
 */
namespace Framework.Audio
{
    public enum SFXID
    {
        SFX_Correct_Bell_Sound,
        SFX_Footstep_3,
        SFX_GoodJob_4,
        SFX_Incorrect_Beep_Big,
        SFX_Stamp_Neigh,
        SFX_Win_Bell
    }
}
