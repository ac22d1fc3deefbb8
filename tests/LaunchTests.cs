/*
 * Checks which scene a new or saved game reaches and that timed saves, quits and reboots keep the
 * player's data. Also checks how offline rewards, daily and event bonuses and skill timers are
 * computed from dates planted in the save. Most tests start from SavedGame, then use Relaunch to
 * quit, write ES2 keys with Save and reboot, so the game loads the planted values as if time had
 * passed.
 */
using System;
using Example;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Data;
using Prj.Popup;
using UnityEngine;
using Xunit;

namespace Dumbbell.Tests
{
	public class LaunchTests : GameTest
	{
		[Fact]
		public void NewGameGoesThroughTheIntroAndSavedGameStraightToTheGame()
		{
			Game.Boot(sSaveDir);
			Game.Wait(1);
			Assert.Equal("Intro", Host.CurrentScene);
			// Intro/Cut4 must appear before the switch to Game, so the intro is played through
			// rather than skipped.
			WaitFor(() => Shown("Intro/Cut4"), 10);
			WaitFor(() => Host.CurrentScene == "Game", 20);
			Assert.Equal(DEFINE.SCENE.GAME, GLOBAL.CurrentSceneIdx);
			Assert.True(GLOBAL.bTuto);

			SavedGame();
			Assert.Equal("Game", Host.CurrentScene);
			Assert.False(GLOBAL.bTuto);
		}

		[Fact]
		public void GameSavesEverySaveTime()
		{
			SavedGame();
			Game.Tap();
			Game.Tap();
			// Two taps raise energy, but nothing is written until DEFINE.SAVE_TIME passes. The
			// saved value is 0 here and 2 after the wait, and the third tap reaches the save only
			// at the next interval.
			Assert.Equal((T_BigInteger)0, Saved("fEnergy"));
			Game.Wait(DEFINE.SAVE_TIME);
			Assert.Equal((T_BigInteger)2, Saved("fEnergy"));
			Game.Tap();
			Game.Wait(DEFINE.SAVE_TIME);
			Assert.Equal((T_BigInteger)3, Saved("fEnergy"));
		}

		[Fact]
		public void NextLaunchRestoresTheGameSavedWhenTheSceneGoes()
		{
			SavedGame(() =>
			{
				GLOBAL.iJewel = 77;
				GLOBAL.MyJob = DEFINE.JOB.YUZIRO;
				GLOBAL.MuscleStat[3].iLevel = 4;
				GLOBAL.iSkinColorIdx = 3;
			});
			Assert.Equal(77, GLOBAL.iJewel);
			Assert.Equal(DEFINE.JOB.YUZIRO, GLOBAL.MyJob);
			Assert.Equal(4, GLOBAL.MuscleStat[3].iLevel);
			Assert.Equal(3, GLOBAL.iSkinColorIdx);

			Game.Tap();
			Game.Tap();
			// The timer had not yet saved these taps, so fEnergy 2 after the reboot shows they
			// were written when the game quit.
			Game.Quit();
			Reboot();
			Assert.Equal((T_BigInteger)2, GLOBAL.fEnergy);

			Game.Quit();
			// A string stored under iAdTimes gives the loader a value of the wrong type, and the
			// test expects the boot to stop at Logo.
			Save("iAdTimes", "broken");
			Game.Boot(sSaveDir);
			Game.Wait(1);
			Assert.Equal("Logo", Host.CurrentScene);
		}

		[Fact]
		public void OfflineRewardIsTakenOrTakenSixTimesWithAnAd()
		{
			SavedGame(() =>
			{
				GLOBAL.MuscleStat[0].iLevel = 3;
				GLOBAL.WaitMoney = 2;
			});
			// tRewardTime 30 minutes back makes the offline reward 30 minutes of WaitEnergy and 30
			// × WaitMoney 2 × 60 = 3600 money.
			Relaunch(() => Save("tRewardTime", DateTime.Now.AddMinutes(-30)));
			Assert.Equal(DEFINE.POPUP.POPUP_REWARD, PopupMgr.Inst.curIdx);
			Assert.Equal(GLOBAL.WaitEnergy * 30, GLOBAL.biRewardEnergy);
			Assert.Equal((T_BigInteger)(30 * 2 * 60), GLOBAL.biRewardMoney);
			T_BigInteger energy = GLOBAL.fEnergy, money = GLOBAL.fMoney;
			Game.Press("PopupLogin", "TouchClose");
			Assert.Equal(energy + GLOBAL.biRewardEnergy, GLOBAL.fEnergy);
			Assert.Equal(money + GLOBAL.biRewardMoney, GLOBAL.fMoney);
			Assert.Equal(GLOBAL.fMoney, Saved("fMoney"));
			Assert.False(GLOBAL.bPopupShow);

			Relaunch(() => Save("tRewardTime", DateTime.Now.AddMinutes(-30)));
			Game.Wait(1);
			energy = GLOBAL.fEnergy;
			money = GLOBAL.fMoney;
			// The double-reward button starts an ad, and result 0 from AdsMgr completes it. The
			// reward is then paid six times instead of once.
			Game.Press("PopupLogin", "TouchDoubleReward");
			Game.Press("AdsMgr", "HandleShowResult", "0");
			Assert.Equal(energy + GLOBAL.biRewardEnergy * 6, GLOBAL.fEnergy);
			Assert.Equal(money + GLOBAL.biRewardMoney * 6, GLOBAL.fMoney);
			Assert.False(GLOBAL.bPopupShow);
		}

		[Fact]
		public void DailyBonusGivesTheDaysJewelsOncePerDay()
		{
			SavedGame(() => GLOBAL.iJewel = 5);
			Relaunch(() =>
			{
				// sNowdate a day back makes today a new day, so the bonus for day index 2 opens.
				// Jewels go from 5 to 25 and iRewardDay moves to 3, and the reboot shows the bonus
				// is not paid again.
				Save("sNowdate", DaysAgo(1));
				Save("iRewardDay", 2);
			});
			Assert.Equal(DEFINE.POPUP.POPUP_DAILY, PopupMgr.Inst.curIdx);
			Assert.True(Shown("Day2/Received") && Shown("Day3/Today") && Shown("Day4/Later"));
			Game.Wait(1);
			Game.Press("PopupDailybonus", "TouchClose");
			Assert.Equal(25, GLOBAL.iJewel);
			Assert.False(GLOBAL.bPopupShow);

			Reboot();
			Assert.False(GLOBAL.bPopupShow);
			Assert.Equal(25, GLOBAL.iJewel);
			Assert.Equal(3, GLOBAL.iRewardDay);
		}

		[Fact]
		public void EventBonusesShowOnlyOnTheirDatesAndPayByEventDay()
		{
			SavedGame();
			Game.Quit();
			Save("sEvtNowdate2", DaysAgo(1));
			Save("iEvtRewardDay2", 3);
			Save("sEvtNowdate3", DaysAgo(1));
			Save("iEvtRewardDay3", 14);
			Save("sNowdate", DaysAgo(1));
			Game.Boot(sSaveDir);
			Assert.False(GLOBAL.bEvtDailyRewardShow);
			Assert.False(GLOBAL.bEvtDailyRewardShow2);

			// Both event flags are still false right after Boot. Setting them before the Game
			// scene loads makes the two event popups follow the daily bonus.
			GLOBAL.bEvtDailyRewardShow = true;
			GLOBAL.bEvtDailyRewardShow2 = true;
			WaitFor(() => Host.CurrentScene == "Game", 5);
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_DAILY, PopupMgr.Inst.curIdx);
			Game.Press("PopupDailybonus", "TouchClose");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_DAILYBONUS_EVENT, PopupMgr.Inst.curIdx);
			Assert.True(Shown("Day3/Received") && Shown("Day4/Today") && Shown("Day5/Later"));
			Game.Press("PopupDailyEvtbonus", "TouchClose");
			// Event 2 was on day 3 and moves to 4. Event 3 moves from day 14 to 15 and adds 300
			// jewels, taking the total from 50 to 350.
			Assert.Equal(50, GLOBAL.iJewel);
			Assert.Equal(4, ES2.Load<int>("iEvtRewardDay2"));

			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_DAILYBONUS_EVENT2, PopupMgr.Inst.curIdx);
			Game.Press("PopupDailyEvtbonus2", "TouchClose");
			Assert.Equal(350, GLOBAL.iJewel);
			Assert.Equal(15, ES2.Load<int>("iEvtRewardDay3"));
		}

		[Fact]
		public void NewGameIsSavedAtOnceSoAQuitDuringTheIntroResumesInTheGameWithTheTutorial()
		{
			Boot();
			Assert.Equal("Intro", Host.CurrentScene);
			Assert.True(GLOBAL.bFirst);
			// The new game is written at once: the running game still has bFirst true, but the
			// save already holds false. A reboot during the intro therefore lands in Game with the
			// tutorial on.
			Assert.False(ES2.Load<bool>("bFirst"));

			Reboot();
			Assert.False(GLOBAL.bFirst);
			Assert.Equal("Game", Host.CurrentScene);
			Assert.True(GLOBAL.bTuto);
		}

		[Fact]
		public void SavedLevelsGiveBackTheStatsThePlayReached()
		{
			SavedGame(() => GLOBAL.fEnergy = 1000000);
			for (int i = 2; i <= 3; i++)
			{
				Game.Press("SlideMgr", "TouchMental");
				Game.Wait(1);
				Game.Press("Mental", "TouchUpgrade");
				Game.Press("SlideMgr", "TouchMuscle");
				Game.Wait(1);
				Game.Press("Muscle4", "TouchUpgrade");
				// Stats joins every checked value into one string, so a mismatch after the reboot
				// shows all of them side by side.
				string played = Stats();
				Game.Quit();
				Reboot();
				Assert.Equal(played, Stats());
			}
		}

		[Fact]
		public void SkillTimersRunOnByTheTimeTheGameWasAway()
		{
			SavedGame();
			Relaunch(() =>
			{
				// With nowTime 40 s back, skill 0 had 10 s of effect left, so its cooldown has run
				// for 30 s. Skill 1's 100 s cooldown is down to 60, and skill 2's 30 s cooldown is
				// over. The ranges allow for frames that pass during the reboot.
				Save("nowTime", DateTime.Now.AddSeconds(-40));
				Save("skills0", Skill(false, 10));
				Save("skills1", Skill(true, 100));
				Save("skills2", Skill(true, 30));
			});
			Assert.True(GLOBAL.skills[0].bActive && GLOBAL.skills[0].bCooldown);
			Assert.InRange(GLOBAL.skills[0].fCooltime, DEFINE.fSkillCoolTime[0] - 32, DEFINE.fSkillCoolTime[0] - 30);
			Assert.True(GLOBAL.skills[1].bCooldown);
			Assert.InRange(GLOBAL.skills[1].fCooltime, 58, 60);
			Assert.False(GLOBAL.skills[2].bActive || GLOBAL.skills[2].bCooldown);
		}

		[Fact]
		public void OfflineRewardStopsAtSixHoursAndIsPaidOnce()
		{
			SavedGame(() =>
			{
				GLOBAL.MuscleStat[0].iLevel = 3;
				GLOBAL.WaitMoney = 2;
			});
			Relaunch(() =>
			{
				// Ten hours away is capped at 360 minutes, giving 360 × 2 × 60 = 43200 money.
				// Closing the reward popup then leads to the daily bonus, and after a reboot the
				// reward popup is not shown again.
				Save("tRewardTime", DateTime.Now.AddHours(-10));
				Save("sNowdate", DaysAgo(1));
			});
			Assert.Equal(GLOBAL.WaitEnergy * 360, GLOBAL.biRewardEnergy);
			Assert.Equal((T_BigInteger)(360 * 2 * 60), GLOBAL.biRewardMoney);
			Game.Press("PopupLogin", "TouchClose");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_DAILY, PopupMgr.Inst.curIdx);

			Reboot();
			Assert.False(GLOBAL.bShowRewardPopup);
		}

		[Fact]
		public void DailyBonusCycleWrapsAfterDaySevenAndGoesOnAfterMissedDays()
		{
			SavedGame(() => GLOBAL.iAdTimes = 3);
			Relaunch(() =>
			{
				// Five missed days with iRewardDay 6: the seventh-day bonus still pays, taking
				// jewels from 0 to 100, and the index wraps to 0. The new day also sets iAdTimes
				// from 3 to 40. The next day pays day 1's 10 jewels, and iRewardAllDay counts 2
				// days.
				Save("sNowdate", DaysAgo(5));
				Save("iRewardDay", 6);
			});
			Assert.Equal(40, GLOBAL.iAdTimes);
			Game.Wait(1);
			Game.Press("PopupDailybonus", "TouchClose");
			Assert.Equal(100, GLOBAL.iJewel);
			Assert.Equal(0, GLOBAL.iRewardDay);

			Relaunch(() => Save("sNowdate", DaysAgo(1)));
			Assert.True(Shown("Day1/Today") && Shown("Day2/Later"));
			Game.Wait(1);
			Game.Press("PopupDailybonus", "TouchClose");
			Assert.Equal(110, GLOBAL.iJewel);
			Assert.Equal(2, GLOBAL.iRewardAllDay);
		}

		void Relaunch(Action _save)
		{
			// The game is quit before the keys are written, so the next boot reads them from the
			// save.
			Game.Quit();
			_save();
			Reboot();
		}

		static T_BigInteger Saved(string _sKey)
		{
			return ES2.Load<T_BigInteger>(_sKey);
		}

		static string DaysAgo(int _iDays)
		{
			return DateTime.Now.AddDays(-_iDays).ToString("yyyy/MM/dd");
		}

		static bool Shown(string _sPath)
		{
			// Matches on the end of the path, so a name like Day3/Today is found under any parent,
			// but only while it is active in the hierarchy.
			return Host.Objects.Exists(go => go.activeInHierarchy && Host.PathOf(go).EndsWith(_sPath));
		}

		static BaseSkillStat Skill(bool _bCooldown, float _fTime)
		{
			return new BaseSkillStat { iLevel = 1, bActive = true, bCooldown = _bCooldown, fCooltime = _fTime };
		}

		static string Stats()
		{
			BaseStat m = GLOBAL.MentalStat, u = GLOBAL.MuscleStat[4];
			return "mental " + m.iLevel + ": touch " + GLOBAL.TouchEnergy + " cost " + m.fLevelUpCost + " plus " + m.fPlusStat
				+ " | muscle " + u.iLevel + ": " + u.fCurStat + " cost " + u.fLevelUpCost + " plus " + u.fPlusStat
				+ " | wait " + GLOBAL.WaitEnergy + " points " + GLOBAL.iMusclePoint;
		}
	}
}
