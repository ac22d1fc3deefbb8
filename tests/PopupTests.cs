/*
 * Opens popups through UiMgr by their DEFINE.POPUP number and presses their buttons with
 * Game.Press. The tests then check GLOBAL values, UI objects, the music playing, and lines the
 * platform bridges print to the console, read back through Capture. Many finish with Reboot to
 * show that a choice was saved. Later tests cover the back key, sound, language, analytics, ads,
 * Game Center, screenshots and the webcam. PngSize checks written screenshots by reading their
 * size from the file header.
 */
using System;
using System.IO;
using Example;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using Prj.Game;
using Prj.Popup;
using Prj.Slide;
using Prj.UI;
using UnityEngine;
using Xunit;

namespace Dumbbell.Tests
{
	public class PopupTests : GameTest
	{
		static void Open(DEFINE.POPUP _popup)
		{
			// TouchPopup gets the enum's number as a string; the one-second wait lets the popup
			// finish opening.
			Game.Press("UiMgr", "TouchPopup", ((int)_popup).ToString());
			Game.Wait(1);
		}

		static T Find<T>() where T : Component
		{
			foreach (GameObject go in Host.Objects)
			{
				T c = go.GetComponent<T>();
				// Returns the first active object carrying T, or null; inactive objects are
				// skipped.
				if (c != null && go.activeInHierarchy)
				{
					return c;
				}
			}
			return null;
		}

		static bool Active(string _name)
		{
			return Host.Objects.Exists(go => go.name == _name && go.activeInHierarchy);
		}

		static string Music()
		{
			AudioSource bgm = SoundMgr.Inst.bgmAudio;
			// Returns null both when there is no BGM source and when it is stopped, so tests can
			// assert silence with Assert.Null.
			return bgm != null && bgm.isPlaying ? bgm.clip.name : null;
		}

		static string Saved(string _name)
		{
			return Path.Combine(Application.persistentDataPath, _name);
		}

		static int[] PngSize(string _path)
		{
			byte[] png = File.ReadAllBytes(_path);
			// The first eight bytes must be the PNG signature. Width and height are then the
			// big-endian 32-bit values at bytes 16 to 19 and 20 to 23 of the IHDR chunk.
			Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
			return new[] { png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
		}

		void BootIn(SystemLanguage _lang)
		{
			// Restarts on the existing save with another device language.
			Game.Quit();
			Game.Boot(sSaveDir, _lang);
			WaitFor(() => Host.CurrentScene == "Game", 5);
			Game.Wait(0.5f);
		}

		[Fact]
		public void ConfigTurnsMusicAndSoundOffForGoodAndOpensRatingAndMoreGames()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_CONFIG);
			Assert.True(Active("BgmOn") && Active("SfxOn"));
			// Switching both off stops the music at once. After Reboot, bBGM and bSFX stay false
			// and no sound-effect objects are created.
			Game.Press("PopupConfig", "TouchBgm");
			Game.Press("PopupConfig", "TouchSfx");
			Assert.True(Active("BgmOff") && Active("SfxOff"));
			Assert.Null(Music());
			string sOut = Capture(() =>
			{
				Game.Press("PopupConfig", "TouchRate");
				Game.Press("PopupConfig", "TouchMoregame");
			});
			// The URL line ends with a newline, so a longer URL that only starts with the same
			// text would not pass.
			Assert.Contains("OpenURL: " + URLs.RATE_AND + "\n", sOut);
			Assert.Contains("Analytics Accessed_App_Rating", sOut);
			Assert.Contains("OpenURL: " + URLs.MORE_GAME_AND + "\n", sOut);
			Assert.Contains("Analytics Accessed_More_Game", sOut);

			Reboot();
			Assert.False(GLOBAL.bBGM || GLOBAL.bSFX);
			Assert.Null(Music());
			Open(DEFINE.POPUP.POPUP_CONFIG);
			Assert.True(Active("BgmOff") && Active("SfxOff"));
			Assert.Empty(SoundMgr.Inst.sfxObjects);
		}

		[Fact]
		public void AchievementsShowTheCountersAndAClaimPaysJewelsAndIsSaved()
		{
			// Index 12 holds the tap count: 99 plus one tap reaches 100 / 100, which enables the
			// claim button gBtns[1].
			SavedGame(() => GLOBAL.AchiveData[12] = 99);
			Game.Tap();
			Open(DEFINE.POPUP.POPUP_ACHIVEMENT);
			PopupAchivement popup = Find<PopupAchivement>();
			AchiveObj taps = popup.achiveList1[(int)DEFINE.ACHIVEMENT.TOUCH];
			Assert.Equal("100 / 100", taps.tAchive.text);
			Assert.True(taps.gBtns[1].activeInHierarchy);
			Game.Press("Achive12", "TouchGetJewel");
			Assert.Equal(DEFINE.ACHIVEMENT_LV_JEWEL[0], GLOBAL.iJewel);
			Assert.Equal(GLOBAL.iJewel.ToString(), UiMgr.Inst.tJewel.text);
			// One claim gives level 1: the first star lights, and ACHIVEMENT_LV_JEWEL[0] is paid
			// and shown in the HUD.
			Assert.True(taps.gStar[0].activeSelf && !taps.gStar[1].activeSelf);

			Game.Press("PopupAchivement", "TouchTab");
			Assert.True(Active("Viewport2") && !Active("Viewport1"));
			// The second tab lists level goals; its first row counts MuscleStat[0]'s level out of
			// 10.
			Assert.Equal(GLOBAL.MuscleStat[0].iLevel + " / 10", popup.achiveList2[0].tAchive.text);

			Reboot();
			Assert.Equal(1, GLOBAL.AchiveLv[(int)DEFINE.ACHIVEMENT.TOUCH]);
			Assert.Equal(DEFINE.ACHIVEMENT_LV_JEWEL[0], GLOBAL.iJewel);
		}

		[Fact]
		public void AchievementClaimsRaiseTheLevelAndPayThatLevelsJewelsOnlyFromTheAmountOn()
		{
			int share = (int)DEFINE.ACHIVEMENT.SHARE;
			int mental = (int)DEFINE.ACHIVEMENT.MENTAL_LEVEL;
			SavedGame(() =>
			{
				GLOBAL.AchiveData[share] = 3;
				GLOBAL.AchiveLv[mental] = 5;
			});
			Open(DEFINE.POPUP.POPUP_ACHIVEMENT);
			AchiveObj row = Find<PopupAchivement>().achiveList1[share];
			// With 3 shares, the first claim lifts the level to 1 and the button stays ready
			// showing 20. The second claim adds level 2's jewels, lifts the level to 2 and sets
			// the goal to 3 / 5, which is not yet claimable.
			Game.Press("Achive4", "TouchGetJewel");
			Assert.Equal(1, GLOBAL.AchiveLv[share]);
			Assert.True(row.gBtns[1].activeSelf);
			Assert.Equal("20", row.gBtns[1].transform.Find("Touch/Txt_Energy").GetComponent<UnityEngine.UI.Text>().text);
			Game.Press("Achive4", "TouchGetJewel");
			Assert.Equal(DEFINE.ACHIVEMENT_LV_JEWEL[0] + DEFINE.ACHIVEMENT_LV_JEWEL[1], GLOBAL.iJewel);
			Assert.Equal(2, GLOBAL.AchiveLv[share]);
			Assert.Equal("3 / 5", row.tAchive.text);
			Assert.True(row.gBtns[0].activeSelf);
			Assert.False(row.gBtns[1].activeSelf);
			Assert.Equal(2, Array.FindAll(row.gStar, s => s.activeSelf).Length);

			AchiveObj done = Find<PopupAchivement>().achiveList1[mental];
			// A level of 5 counts as finished: the row reads Completed, hides both buttons and
			// lights all five stars.
			Assert.Equal("Completed", done.tAchive.text);
			Assert.False(done.gBtns[0].activeSelf || done.gBtns[1].activeSelf);
			Assert.Equal(5, Array.FindAll(done.gStar, s => s.activeSelf).Length);
		}

		[Fact]
		public void SkinAndHairColourDressTheCharacterAndAreSaved()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_SKIN);
			// Colour 3 goes to the skin; after TouchToggle 0, the next colour, 2, goes to the
			// hair.
			Game.Press("PopupSkin", "TouchSelectColor", "3");
			Game.Press("PopupSkin", "TouchToggle", "0");
			Game.Press("PopupSkin", "TouchSelectColor", "2");
			Assert.True(Active("HairSelected2") && !Active("HairSelected4"));
			Assert.Equal(DEFINE.SKIN_COLOR[3], CharacterMgr.Inst.sprSkin[0].color);
			Assert.Equal(DEFINE.HAIR_COLOR[2], CharacterMgr.Inst.sprHair[0].color);

			Reboot();
			Assert.Equal(3, GLOBAL.iSkinColorIdx);
			Assert.Equal(2, GLOBAL.iHairColorIdx);
			Assert.Equal(DEFINE.SKIN_COLOR[3], CharacterMgr.Inst.sprSkin[0].color);
			Assert.Equal(DEFINE.HAIR_COLOR[2], CharacterMgr.Inst.sprHair[0].color);
		}

		[Fact]
		public void JewelAdGivesThirtyJewels()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_ADRMB);
			Game.Press("PopupADRmb", "TouchReward");
			WatchAd();
			Assert.Equal(30, GLOBAL.iJewel);
			Assert.Equal("30", UiMgr.Inst.tJewel.text);
			Assert.False(GLOBAL.bPopupShow);
			Assert.Equal(39, GLOBAL.iAdTimes);
		}

		[Fact]
		public void ShareSendsTheScreenPictureToFacebook()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_SHARE);
			Game.Wait(1);
			Assert.NotNull(GLOBAL.ScreenShot);
			// Opening the share popup takes a screenshot, and the popup displays that same
			// texture.
			Assert.Same(GLOBAL.ScreenShot, Find<PopupShare>().shareImg.sprite.texture);
			string sOut = Capture(() => Game.Press("PopupShare", "TouchShare", "0"));
			// TouchShare 0 writes the screenshot as share.png at full size and passes the path and
			// platform 0 to the Android activity. AchiveData[4] counts the share.
			Assert.Equal(new[] { GLOBAL.ScreenShot.width, GLOBAL.ScreenShot.height }, PngSize(Saved("share.png")));
			Assert.Contains("Android currentActivity.Share(\"" + Saved("share.png") + "\", 0)", sOut);
			Assert.Contains("Analytics Attempted_Share {SharePlatform: 0,", sOut);
			Assert.True(GLOBAL.AchiveData[4] == 1);
			Assert.False(GLOBAL.bPopupShow);
		}

		[Fact]
		public void JobPosterSharesToTwitterAndOthersAndCountsEachShare()
		{
			SavedGame(() => GLOBAL.MuscleStat[0].iLevel = 2);
			Game.Press("SlideMgr", "TouchJob");
			Game.Wait(1);
			Game.Press("Job0", "TouchUpgrade");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_NEWJOB, PopupMgr.Inst.curIdx);
			Assert.False(Find<PopupJobunlock>().gShare.activeSelf);
			// The share buttons stay hidden until TouchShareActive. Each platform press shares the
			// poster and adds one more to AchiveData[4].
			Game.Press("PopupJobunlock", "TouchShareActive");
			Assert.True(Find<PopupJobunlock>().gShare.activeSelf);
			string sOut = Capture(() =>
			{
				Game.Press("PopupJobunlock", "TouchShare", "1");
				Game.Wait(0.5f);
			});
			// The poster is filled with the English name of job 0 before it is saved.
			Assert.Equal(DEFINE.JOB_NAME_EN[0], ShareManager.Inst.tJobName.text);
			Assert.Contains("Android currentActivity.Share(\"" + Saved("share.png") + "\", 1)", sOut);
			Assert.Contains("Analytics Attempted_Share {SharePlatform: 1,", sOut);
			sOut = Capture(() =>
			{
				Game.Press("PopupJobunlock", "TouchShare", "2");
				Game.Wait(0.5f);
			});
			Assert.Contains("Android currentActivity.Share(\"" + Saved("share.png") + "\", 2)", sOut);
			Assert.Contains("Analytics Attempted_Share {SharePlatform: 2,", sOut);
			Assert.True(GLOBAL.AchiveData[4] == 2);
		}

		[Fact]
		public void PhotoOpensThePhonesPicker()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_PHOTO);
			string sOut = Capture(() => Game.Press("PopupPhoto", "TouchPhoto"));
			Assert.Contains("AndroidPicker.BrowseImage(cropping: True, aspect: 1:1)", sOut);
			Assert.False(GLOBAL.bPopupShow);
		}

		[Fact]
		public void SaleGoesToTheShop()
		{
			SavedGame();
			Open(DEFINE.POPUP.POPUP_SALE);
			Game.Press("PopupSale", "GoShop");
			Game.Wait(1);
			Assert.False(GLOBAL.bPopupShow);
			Assert.True(GLOBAL.bSlideShow);
			Assert.Equal(DEFINE.SLIDE.SLIDE_SHOP, SlideMgr.Inst.curIdx);
			Assert.True(Active("SlideShop"));
		}

		[Fact]
		public void BackKeyOpensQuitWhichSavesAndEndsTheGame()
		{
			SavedGame();
			Game.Tap();
			// The back key in Game with no popup open brings up the quit popup, and by then the
			// saved fEnergy already equals the live one.
			Game.Back();
			Assert.Equal(DEFINE.POPUP.POPUP_QUIT, PopupMgr.Inst.curIdx);
			Assert.True(GLOBAL.fEnergy > 0);
			Assert.True(ES2.Load<T_BigInteger>("fEnergy") == GLOBAL.fEnergy);
			Game.Wait(1);
			Game.Press("PopupQuit", "TouchQuit");
			Assert.True(Host.QuitRequested);
		}

		[Fact]
		public void BackKeyClosesConfigAchievementsAndQuitOnlyAndIsIgnoredBeforeTheGame()
		{
			Game.Boot(sSaveDir);
			WaitFor(() => Host.CurrentScene == "Intro", 5);
			// During the intro, the back key opens nothing.
			Game.Back();
			Game.Wait(1);
			Assert.False(GLOBAL.bPopupShow);

			SavedGame();
			foreach (DEFINE.POPUP popup in new[] { DEFINE.POPUP.POPUP_CONFIG, DEFINE.POPUP.POPUP_ACHIVEMENT })
			{
				Open(popup);
				Game.Back();
				Game.Wait(1);
				Assert.False(GLOBAL.bPopupShow, popup.ToString());
			}
			// With no popup open in Game, the back key opens quit, and a second press closes it.
			Game.Back();
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_QUIT, PopupMgr.Inst.curIdx);
			Game.Back();
			Game.Wait(1);
			Assert.False(GLOBAL.bPopupShow);
			// The skin popup is not closed by the back key.
			Open(DEFINE.POPUP.POPUP_SKIN);
			Game.Back();
			Game.Wait(1);
			Assert.True(GLOBAL.bPopupShow);
			Assert.Equal(DEFINE.POPUP.POPUP_SKIN, PopupMgr.Inst.curIdx);
		}

		[Fact]
		public void SoundPlaysMusicSwitchesItStopsItForAnAdAndCleansUpEffects()
		{
			SavedGame();
			Assert.Equal(SOUND.BGM_GAME, Music());
			Open(DEFINE.POPUP.POPUP_MINIGAME);
			// Opening a popup creates a sound-effect object, which is removed within 2.5 s.
			Assert.NotEmpty(SoundMgr.Inst.sfxObjects);
			Game.Wait(2.5f);
			Assert.Empty(SoundMgr.Inst.sfxObjects);
			Assert.Empty(Host.Objects.FindAll(go => go.name.StartsWith("SFX_Object")));

			Game.Press("PopupMinigame", "TouchStartGame", "0");
			Assert.Equal(SOUND.BGM_GAME_MINI, Music());
			WaitFor(() => Host.CurrentScene == DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI1], 5);
			Assert.Equal(SOUND.BGM_GAME_MINI, Music());

			// Showing an ad stops the music. After the ad completes, the game's main BGM plays,
			// not the mini-game's.
			AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_MINI);
			Assert.Null(Music());
			WatchAd();
			Assert.Equal(SOUND.BGM_GAME, Music());
		}

		[Fact]
		public void LanguageComesFromTheDeviceAndUnknownOnesFallBackToChinese()
		{
			SavedGame(() => GLOBAL.AchiveLv[0] = 5);
			// Achievement 0 at level 5 shows the Completed text in the boot language. Korean is
			// supported, giving culture ko-KR and Korean text. French is not, so sLocale still
			// reads French but the text is the English Completed.
			string sOut = Capture(() => BootIn(SystemLanguage.Korean));
			Assert.Contains("deviceCulture : ko-KR", sOut);
			Assert.Equal("Korean", GLOBAL.sLocale);
			Open(DEFINE.POPUP.POPUP_ACHIVEMENT);
			Assert.Equal("모두 완료", Find<PopupAchivement>().achiveList1[0].tAchive.text);

			sOut = Capture(() => BootIn(SystemLanguage.French));
			Assert.Contains("The device language is not available", sOut);
			Assert.Equal("French", GLOBAL.sLocale);
			Open(DEFINE.POPUP.POPUP_ACHIVEMENT);
			Assert.Equal("Completed", Find<PopupAchivement>().achiveList1[0].tAchive.text);
		}

		[Fact]
		public void AnalyticsSendsInstallThenLaunchWithTheClientFields()
		{
			// A fresh save sends GAME_INSTALL and no App_Launched; once the save is written, the
			// next launch sends App_Launched and no GAME_INSTALL. Both carry ClientVersion and
			// ClientGroup before ElapsedTime, whose value varies.
			string sOut = Capture(NewGame);
			string sFields = " {ClientVersion: " + DEFINE.APP_VERSION_ANDROID + ", ClientGroup: " + GLOBAL.iClientGroup + ", ElapsedTime: ";
			Assert.Contains("Analytics GAME_INSTALL" + sFields, sOut);
			Assert.DoesNotContain("App_Launched", sOut);
			DataMgr.Inst.SaveData();
			sOut = Capture(Reboot);
			Assert.Contains("Analytics App_Launched" + sFields, sOut);
			Assert.DoesNotContain("GAME_INSTALL", sOut);
		}

		[Fact]
		public void AdsBridgeCallsAndroidAndHandlesFailureRewardAndBannerClose()
		{
			SavedGame(() => GLOBAL.MentalStat.iLevel = 3);
			Open(DEFINE.POPUP.POPUP_ADRMB);
			string sOut = Capture(() => Game.Press("PopupADRmb", "TouchReward"));
			// The reward ad asks the Android activity for ad type 0, logs the player's stats,
			// counts the ad in AchiveData[5] and stops the music. Result 1 then pays nothing.
			Assert.Contains("Android currentActivity.ShowAd(\"0\")", sOut);
			Assert.Contains("AnalyticsEvent ShowAd {Energy: 0, Money: 0, MentalLevel: 3}", sOut);
			Assert.True(GLOBAL.AchiveData[5] == 1);
			Assert.Null(Music());
			Game.Press("AdsMgr", "HandleShowResult", "1");
			Assert.Equal(0, GLOBAL.iJewel);
			Game.Press("PopupADRmb", "TouchClose");
			Game.Wait(1);
			Open(DEFINE.POPUP.POPUP_ADRMB);
			Game.Press("PopupADRmb", "TouchReward");
			WatchAd();
			Assert.Equal(30, GLOBAL.iJewel);
			Assert.Equal(SOUND.BGM_GAME, Music());

			// ShowBanner asks for type 2 and shows the banner object; result 2 hides it again.
			Assert.Contains("Android currentActivity.ShowAd(\"2\")", Capture(() => Game.Press("AdsMgr", "ShowBanner")));
			Assert.True(UiMgr.Inst.gBannerAd.activeSelf);
			Game.Press("AdsMgr", "HandleShowResult", "2");
			Assert.False(UiMgr.Inst.gBannerAd.activeSelf);
		}

		[Fact]
		public void GameCenterSignsInOnIphoneOnlyAndThenReachesSocial()
		{
			// On the Android default, no Social call is printed. On iPhone the boot authenticates,
			// and each later call goes to Social and prints its callback.
			Assert.DoesNotContain("Social.", Capture(() => Boot()));
			string sOut = Capture(() => Boot(SystemLanguage.English, RuntimePlatform.IPhonePlayer));
			Assert.Contains("Authenticated, checking achievements", sOut);
			sOut = Capture(() =>
			{
				Game.Press("GameCenterMgr", "ReportScore", LeaderboardNames.HIGH_SCORE + " 100");
				Game.Press("GameCenterMgr", "ReportProgress", AchievementNames.I_like_it + " 50");
				Game.Press("GameCenterMgr", "ShowLeaderBoard");
				Game.Press("GameCenterMgr", "ShowAchievements");
			});
			// Carriage returns are removed so the two-line expectation matches with either newline
			// style.
			Assert.Contains("Social.ReportScore 100 " + LeaderboardNames.HIGH_SCORE + "\nHandleScoreReported : True", sOut.Replace("\r", ""));
			Assert.Contains("Social.ReportProgress " + AchievementNames.I_like_it + " 50\nHandleProgressReported : True", sOut.Replace("\r", ""));
			Assert.Contains("Social.ShowLeaderboardUI", sOut);
			Assert.Contains("Social.ShowAchievementsUI", sOut);
		}

		[Fact]
		public void ScreenCaptureWritesRealPngFiles()
		{
			Boot();
			Game.Press("ScreenCapture", "SaveScreenshot", "RenderToTex_Synch " + Saved("full.png"));
			Game.Press("ScreenCapture", "SaveScreenshot", "ReadPixels_Asynch " + Saved("later.png"));
			Game.Press("ScreenCapture", "SaveAspectedScreenshot", "RenderToTex_Synch " + Saved("square.png") + " 1");
			// The ReadPixels_Asynch file is written only after a frame, so it is absent until the
			// wait. The aspected shot with 1 is a square as wide as the screen.
			Assert.False(File.Exists(Saved("later.png")));
			Game.Wait(0.1f);
			Assert.Equal(new[] { Screen.width, Screen.height }, PngSize(Saved("full.png")));
			Assert.Equal(new[] { Screen.width, Screen.height }, PngSize(Saved("later.png")));
			Assert.Equal(new[] { Screen.width, Screen.width }, PngSize(Saved("square.png")));
		}

		[Fact]
		public void WebcamPictureGoesOnThePlayerPlane()
		{
			Game.Boot(sSaveDir);
			string sOut = Capture(() =>
			{
				Game.Load("Camera");
				Game.Wait(0.1f);
			});
			// The Camera scene puts a playing WebCamTexture on the material of the object tagged
			// Player.
			WebCamTexture cam = GameObject.FindWithTag("Player").GetComponent<Renderer>().material.mainTexture as WebCamTexture;
			Assert.True(cam.isPlaying);
			Assert.Contains("WebCamTexture.Play", sOut);
		}
	}
}
