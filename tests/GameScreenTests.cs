/*
 * xUnit tests that play the game screen through a test host. Each test builds a save with
 * SavedGame, optionally changing GLOBAL or saved keys in a setup delegate. It then simulates taps,
 * elapsed seconds, button presses, watched ads and reboots, and checks GLOBAL values, HUD and
 * popup texts, and ES2 keys. Objects are found by their full hierarchy path. Popup() gives the
 * open popup or null, which is how the tests check whether a popup is open.
 */
using System;
using System.Collections.Generic;
using Example;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Prj.Popup;
using Prj.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dumbbell.Tests
{
	public class GameScreenTests : GameTest
	{
		static GameObject Find(string _path)
		{
			// This returns the first object whose full path matches, or null. Hud then throws a
			// NullReferenceException on a wrong path.
			return Host.Objects.Find(go => Host.PathOf(go) == _path);
		}

		static string Hud(string _name)
		{
			return Find("Canvas/HUD/" + _name).GetComponent<Text>().text;
		}

		static List<string> Texts(string _pathEnd)
		{
			List<string> list = new List<string>();
			foreach (GameObject go in Host.Objects)
			{
				// Only objects active in the hierarchy count, so floating numbers that have been
				// hidden drop out of the list.
				if (go.activeInHierarchy && Host.PathOf(go).EndsWith(_pathEnd) && go.GetComponent<Text>() != null)
				{
					list.Add(go.GetComponent<Text>().text);
				}
			}
			return list;
		}

		static string Music()
		{
			return SoundMgr.Inst.bgmAudio.clip.name;
		}

		static DEFINE.POPUP? Popup()
		{
			return GLOBAL.bPopupShow ? PopupMgr.Inst.curIdx : (DEFINE.POPUP?)null;
		}

		static int[] MuscleLevels()
		{
			return Array.ConvertAll(GLOBAL.MuscleStat, m => m.iLevel);
		}

		/// <summary>
		/// Sets a mental level of 20 and unlocks every skill at level 1. The HUD strings asserted
		/// in the tap test depend on this setup.
		/// </summary>
		static void Strong()
		{
			GLOBAL.MentalStat.iLevel = 20;
			foreach (Prj.Data.BaseSkillStat skill in GLOBAL.skills)
			{
				skill.iLevel = 1;
			}
		}

		/// <summary>
		/// Puts nine muscles at level 30 and selects and unlocks job 5. WaitMoney becomes job 5's
		/// earning, so the base money per second is DEFINE.iJobEarnMoney[5].
		/// </summary>
		static void Income()
		{
			for (int i = 0; i < 9; i++)
			{
				GLOBAL.MuscleStat[i].iLevel = 30;
			}
			GLOBAL.MyJob = (DEFINE.JOB)5;
			GLOBAL.bJobUnlock[5] = true;
			GLOBAL.WaitMoney = DEFINE.iJobEarnMoney[5];
		}

		void OpenDoubleIncome()
		{
			Game.Press("HUD", "TouchPopup", "POPUP_DOUBLEINCOME");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_DOUBLEINCOME, Popup());
		}

		// Job 4
		[Fact]
		public void TapTrainsByTouchEnergyWithAFloatingNumberAndTheHud()
		{
			SavedGame(Strong);
			T_BigInteger touch = GLOBAL.TouchEnergy;
			T_BigInteger energy = GLOBAL.fEnergy;
			T_BigInteger taps = GLOBAL.AchiveData[12];
			Game.Tap();
			Game.Tap();
			// Each tap adds one TouchEnergy, and AchiveData[12] counts the taps.
			Assert.Equal(energy + touch * 2, GLOBAL.fEnergy);
			Assert.Equal(taps + 2, GLOBAL.AchiveData[12]);
			Assert.Equal("22.1A", Hud("tEnergy"));
			Assert.Equal(new[] { "11.0A", "11.0A" }, Texts("FloatTexts/FloatText(Clone)/Text"));
			Game.Wait(1);
			Assert.Empty(Texts("FloatText(Clone)/Text"));

			// A tap while the config popup is open adds no energy.
			Game.Press("HUD", "TouchPopup", "POPUP_CONFIG");
			Game.Tap();
			Assert.Equal(energy + touch * 2, GLOBAL.fEnergy);
		}

		// Job 5
		[Fact]
		public void FiftyTapsStartAFeverThatMultipliesTapEnergyThenEnds()
		{
			SavedGame(Strong);
			T_BigInteger touch = GLOBAL.TouchEnergy;
			for (int i = 0; i < 49; i++)
			{
				Game.Tap();
			}
			Assert.False(GLOBAL.bFever);
			// 49 taps fill 49 / 50 = 0.98, just under UiMgr's 0.99 threshold, so the fever only
			// starts on the 50th tap.
			Assert.Equal(0.98f, UiMgr.Inst.imgFeverGauge.fillAmount, 3);
			Game.Tap();
			Assert.True(GLOBAL.bFever);
			Assert.True(Find("Canvas/HUD/gFever").activeSelf);
			Assert.True(Find("Canvas/Character/FeverFace").activeSelf);
			Assert.Equal("MK_BGM_Fever", Music());
			T_BigInteger energy = GLOBAL.fEnergy;
			Game.Tap();
			// A fever tap is worth 1.3 taps, computed as touch * 13 / 10 with truncating integer
			// division.
			Assert.Equal(energy + touch * 13 / 10, GLOBAL.fEnergy);

			// Ten seconds matches UiMgr's default fFeverDuration, so the fever has ended by then.
			Game.Wait(10);
			Assert.False(GLOBAL.bFever);
			Assert.False(Find("Canvas/HUD/gFever").activeSelf);
			Assert.False(Find("Canvas/Character/FeverFace").activeSelf);
			Assert.Equal("MK_BGM_Normal", Music());
			Assert.Equal(0f, UiMgr.Inst.imgFeverGauge.fillAmount);
			energy = GLOBAL.fEnergy;
			Game.Tap();
			Assert.Equal(energy + touch, GLOBAL.fEnergy);
		}

		// Job 6
		[Fact]
		public void EachSecondMusclesGiveEnergyAndTheJobMoneyWithHomeAndVehicleBuffs()
		{
			SavedGame(() =>
			{
				Income();
				GLOBAL.bHomeUnlock[3] = true;
				GLOBAL.iSelectBG = 3;
				GLOBAL.bVehicleUnlock[2] = true;
				GLOBAL.iSelectVehicle = 2;
			});
			T_BigInteger perMinute = GLOBAL.WaitEnergy;
			// This mirrors UiMgr.SetMusclePoint with hard-coded buffs of 20 for home 3 and 3 for
			// vehicle 2. The HUD assertions below only pass if DEFINE.iHomeBuffVar[3] and
			// iVehicleBuffVar[2] hold these values.
			T_BigInteger energyPerSec = perMinute / 60 + perMinute * 20 / 6000;
			T_BigInteger moneyPerSec = DEFINE.iJobEarnMoney[5] + DEFINE.iJobEarnMoney[5] * 3 / 10;
			Assert.True(energyPerSec > 0);
			T_BigInteger energy = GLOBAL.fEnergy;
			T_BigInteger money = GLOBAL.fMoney;
			Game.Wait(3);
			// Exactly three whole per-second amounts are expected after three seconds, so income
			// is credited in per-second steps.
			Assert.Equal(energy + energyPerSec * 3, GLOBAL.fEnergy);
			Assert.Equal(money + moneyPerSec * 3, GLOBAL.fMoney);
			Assert.Equal(Utils.formatNumberBI(GLOBAL.fEnergy), Hud("tEnergy"));
			Assert.Equal(Utils.formatNumberBI(GLOBAL.fMoney), Hud("tMoney"));
			Assert.Equal(Utils.formatNumberBI(energyPerSec), Hud("tEnergyPerSec"));
			Assert.Equal(Utils.formatNumberBI(moneyPerSec), Hud("tMoneyPerSec"));
		}

		// Job 9
		[Fact]
		public void TheDroneFliesByTapItWatchTheAdAndTakeTheEnergy()
		{
			SavedGame(() =>
			{
				Strong();
				GLOBAL.MuscleStat[0].iLevel = 2;
			});
			GameObject dron = Find("Canvas/Dron");
			Game.Wait(DEFINE.DRON_APPEAR_TIME - 3);
			// Before the appear time the drone waits at x = -500, and after it the drone is
			// somewhere on its flight path.
			Assert.Equal(-500f, dron.transform.localPosition.x);
			Game.Wait(4);
			Assert.True(dron.activeSelf);
			Assert.InRange(dron.transform.localPosition.x, -499f, 549f);

			Game.Press("GameMgr", "TouchDron");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_AD, Popup());
			T_BigInteger reward = GLOBAL.TouchEnergy * 450;
			Assert.Contains(Utils.formatNumberBI(reward), Texts("PopupAd(Clone)/tEnergyReward"));
			Game.Press("PopupAd", "TouchReward");
			WatchAd();
			Assert.Equal(DEFINE.POPUP.POPUP_AD_REWARD, Popup());
			T_BigInteger energy = GLOBAL.fEnergy;
			Game.Press("PopupAdReward", "TouchClose");
			// The energy reward (450 taps) is credited when the reward popup is closed, not when
			// the ad ends.
			Assert.Equal(energy + reward, GLOBAL.fEnergy);
			Assert.Null(Popup());
			Game.Wait(DEFINE.DRON_FLYING_TIME);
			Assert.False(dron.activeSelf);
			Game.Wait(DEFINE.DRON_APPEAR_TIME);
			Assert.True(dron.activeSelf);
			Assert.InRange(dron.transform.localPosition.x, -499f, 549f);
		}

		// Job 10
		[Fact]
		public void NinetySecondsInAnAdLevelsThreeRandomMusclesByFive()
		{
			SavedGame();
			// The level-up popup must appear between 88 and 91 seconds of play.
			Game.Wait(88);
			Assert.Null(Popup());
			Game.Wait(3);
			Assert.Equal(DEFINE.POPUP.POPUP_REWARD_LEVELUP, Popup());
			int[] before = MuscleLevels();
			Game.Press("PopupRewardLevelUp", "TouchADReward");
			WatchAd();
			Assert.Equal(DEFINE.POPUP.POPUP_LEVELUP_RESULT, Popup());
			int[] after = MuscleLevels();
			List<int> raised = new List<int>();
			for (int i = 0; i < 9; i++)
			{
				// Each muscle rose by 0 or 5, and exactly three rose.
				Assert.Contains(after[i] - before[i], new[] { 0, 5 });
				if (after[i] != before[i])
				{
					raised.Add(i);
				}
			}
			Assert.Equal(3, raised.Count);
			List<string> rows = new List<string>();
			List<string> expected = new List<string>();
			for (int k = 0; k < 3; k++)
			{
				string row = "PopupLevelUpResult(Clone)/Row" + k + "/";
				rows.Add(Texts(row + "Name")[0] + " " + Texts(row + "Lv")[0] + " " + Texts(row + "UpLv")[0]);
				// Shown levels are the stored level minus one, e.g. stored 1 to 6 is shown as
				// "lv.0 ->lv.5".
				expected.Add(Scenes.MuscleNames[raised[k]] + " lv." + (before[raised[k]] - 1) + " ->lv." + (after[raised[k]] - 1));
			}
			// Both lists are sorted because the rows need not follow the muscle order.
			rows.Sort();
			expected.Sort();
			Assert.Equal(expected, rows);
			Assert.Equal(1, ES2.Load<int>("DayRewardLevelUpAdTimes"));

			Game.Press("PopupLevelUpResult", "TouchClose");
			T_BigInteger wait = GLOBAL.WaitEnergy;
			// After a reboot the raised levels and the WaitEnergy derived from them must be
			// restored from the save.
			Reboot();
			Assert.Equal(after, MuscleLevels());
			Assert.Equal(wait, GLOBAL.WaitEnergy);
		}

		// Job 23
		[Fact]
		public void AnAdDoublesTheIncomeForFourHours()
		{
			SavedGame(Income);
			OpenDoubleIncome();
			Assert.Equal("00:00:00", Texts("PopupDoubleIncome(Clone)/txtOddTime")[0]);
			Game.Press("PopupDoubleIncome", "TouchADReward");
			WatchAd();
			Assert.True(GLOBAL.tPlayDoubleIncome);
			Assert.InRange(GLOBAL.lDoubleIncomeLeftTime, 4 * 3600 - 5, 4 * 3600);
			Game.Wait(1);
			Assert.StartsWith("03:59:", Texts("PopupDoubleIncome(Clone)/txtOddTime")[0]);
			Assert.InRange(ES2.Load<DateTime>("tDoubleIncomeTime"), DateTime.Now.AddHours(4).AddSeconds(-10), DateTime.Now.AddHours(4));

			T_BigInteger money = GLOBAL.fMoney;
			Game.Wait(2);
			// Two seconds at doubled job income: iJobEarnMoney[5] * 2 * 2.
			Assert.Equal(money + DEFINE.iJobEarnMoney[5] * 2 * 2, GLOBAL.fMoney);
			Reboot();
			Assert.True(GLOBAL.tPlayDoubleIncome);
		}

		// Rule: double income, added to a running one; an expired one is off
		[Fact]
		public void DoubleIncomeAddsFourHoursToARunningOneAndAnExpiredOneIsOff()
		{
			SavedGame(() =>
			{
				Income();
				Save("tDoubleIncomeTime", DateTime.Now.AddHours(2));
				Save("tPlayDoubleIncome", true);
			});
			Assert.True(GLOBAL.tPlayDoubleIncome);
			OpenDoubleIncome();
			// Two hours were left at save time, so after the popup's one-second wait the text
			// reads 01:59:5x.
			Assert.StartsWith("01:59:5", Texts("PopupDoubleIncome(Clone)/txtOddTime")[0]);
			for (int i = 0; i < 5; i++)
			{
				Assert.True(Find("Canvas/PopupMgr/Popups/PopupDoubleIncome(Clone)/btnTouch").GetComponent<Button>().interactable);
				Game.Press("PopupDoubleIncome", "TouchADReward");
				WatchAd();
				// Each ad adds four hours to the running time: 6 hours after the first, 22 after
				// the fifth, with a margin for elapsed seconds.
				Assert.InRange(GLOBAL.lDoubleIncomeLeftTime, (6 + 4 * i) * 3600 - 10, (6 + 4 * i) * 3600);
			}
			Assert.False(Find("Canvas/PopupMgr/Popups/PopupDoubleIncome(Clone)/btnTouch").GetComponent<Button>().interactable);
			Game.Press("PopupDoubleIncome", "TouchADReward");
			WatchAd();
			// Once the button is disabled, a sixth press adds nothing and the time stays at 22
			// hours.
			Assert.InRange(GLOBAL.lDoubleIncomeLeftTime, 22 * 3600 - 20, 22 * 3600);

			Game.Quit();
			// Quitting first lets a past expiry be saved and then read at reboot. An expired
			// double income is off, so one second pays plain job money.
			Save("tDoubleIncomeTime", DateTime.Now.AddHours(-1));
			Reboot();
			Assert.False(GLOBAL.tPlayDoubleIncome);
			T_BigInteger money = GLOBAL.fMoney;
			Game.Wait(1);
			Assert.Equal(money + DEFINE.iJobEarnMoney[5], GLOBAL.fMoney);

			OpenDoubleIncome();
			Game.Press("PopupDoubleIncome", "TouchADReward");
			WatchAd();
			// Setting the end time to now makes the current period expire. The next ad then starts
			// a fresh four hours instead of adding to what was left.
			GLOBAL.tDoubleIncomeTime = DateTime.Now;
			Game.Wait(1);
			Assert.Equal("00:00:00", Texts("PopupDoubleIncome(Clone)/txtOddTime")[0]);
			Game.Press("PopupDoubleIncome", "TouchADReward");
			WatchAd();
			Game.Wait(1);
			Assert.StartsWith("03:59:", Texts("PopupDoubleIncome(Clone)/txtOddTime")[0]);
		}

		// Rule: muscle-burst daily cap
		[Fact]
		public void TheMuscleBurstStopsAtTheDailyCapUntilADayAfterTheLastAd()
		{
			SavedGame(() =>
			{
				// The save starts one ad below the daily cap, with the last ad 23 hours ago. One
				// more ad reaches the cap, so the popup no longer opens.
				Save("DayRewardLevelUpAdTimes", DEFINE.DAY_MAX_REWARDLEVELUP_TIMES - 1);
				Save("lastRewardLevelUpAdTime", DateTime.Now.AddHours(-23));
			});
			Game.Press("GameMgr", "CheckPopupRewardLevelUpUI");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_REWARD_LEVELUP, Popup());
			Game.Press("PopupRewardLevelUp", "TouchADReward");
			WatchAd();
			Game.Press("PopupLevelUpResult", "TouchClose");
			Assert.Equal(DEFINE.DAY_MAX_REWARDLEVELUP_TIMES, ES2.Load<int>("DayRewardLevelUpAdTimes"));
			Game.Press("GameMgr", "CheckPopupRewardLevelUpUI");
			Game.Wait(1);
			Assert.Null(Popup());

			Game.Quit();
			// With the last ad 25 hours back, a reboot resets the daily count to 0 and the popup
			// opens again.
			Save("lastRewardLevelUpAdTime", DateTime.Now.AddHours(-25));
			Reboot();
			Game.Press("GameMgr", "CheckPopupRewardLevelUpUI");
			Game.Wait(1);
			Assert.Equal(DEFINE.POPUP.POPUP_REWARD_LEVELUP, Popup());
			Assert.Equal(0, ES2.Load<int>("DayRewardLevelUpAdTimes"));
		}
	}
}

