/*
 * Maps sound keys to audio clip names for SoundMgr: background music tracks for normal, fever,
 * minigame and PvP play, plus button, popup, slide, level-up, coin, touch, fever, minigame and
 * jewel effects. The fields are static but not readonly, so assigning one changes the clip every
 * later caller gets.
 */
using UnityEngine;

namespace ELNOVO.Global
{
    public class SOUND
    {
        /// <summary>
        /// AdsMgr passes this with false to SoundMgr.PlayBGM to resume music after a reward.
        /// </summary>
        public static string BGM_GAME = "MK_BGM_Normal";
        public static string BGM_GAME_FEVER = "MK_BGM_Fever";
        public static string BGM_GAME_MINI = "MK_BGM_Minigame";
        public static string BGM_GAME_PVP = "MK_BGM_PvP";
        public static string SFX_INTRO = "IntroEndCut";
        public static string SFX_BTN0 = "BTNClick";
        public static string SFX_POPUP0 = "popupin";
        public static string SFX_POPUP1 = string.Empty;
        public static string SFX_SLIDE0 = "slidein";
        public static string SFX_SLIDE1 = "slideout";
        public static string SFX_LEVELUP1 = "MuscleUP_1";
        public static string SFX_LEVELUP2 = "MuscleUP_2";
        public static string SFX_LEVELUP3 = "MuscleUP_3";
        public static string SFX_LEVELUP4 = "MuscleUP_4";
        public static string SFX_COIN = "coin";
        public static string SFX_TOUCH = "Touch";
        public static string SFX_TOUCH_FEVER = "Touch_Fever";
        public static string SFX_FEVER_START = "Fever_On";
        public static string SFX_FEVER_END = "Fever_Off";
        public static string SFX_ANGEL = "Angel_Appear";
        public static string SFX_MINI1 = "Minigame_Punch_Hit";
        public static string SFX_MINI2 = "Minigame_Tank_Hit";
        public static string SFX_MINI2_2 = "Minigame_Tank_Destroy";
        public static string SFX_MINI3 = "Minigame_Football_Kick";
        public static string SFX_JEWEL = "Jewel_Get";
        public static string SFX_CHEER = "CHEER";
    }
}
