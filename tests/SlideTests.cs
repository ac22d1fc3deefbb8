/*
 * Tests that run the game, fire named methods on scene objects through Game.Press, let time pass
 * with Game.Wait, and then check UI text, which objects are active, positions and GLOBAL state.
 * Each test starts from SavedGame, optionally with a setup lambda that changes the state before it
 * loads, or from NewGame. Many tests finish with Reboot to show that the changes were saved and
 * loaded again. The helpers find scene objects in Host.Objects by a suffix of their hierarchy path
 * or by exact name.
 */
using System;
using System.Linq;
using Example;
using ELNOVO.Global;
using Prj.Slide;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dumbbell.Tests
{
	public class SlideTests : GameTest
	{
		/// <summary>
		/// Returns the first object whose path ends with the given path, or null. Adding "/" to
		/// both sides makes the match start at a segment boundary, so "Mental/tLv" does not match
		/// ".../XMental/tLv". The helpers below dereference the result directly, so a path that
		/// matches nothing throws.
		/// </summary>
		static GameObject Go(string path)
		{
			return Host.Objects.FirstOrDefault(g => ("/" + Host.PathOf(g)).EndsWith("/" + path));
		}

		static string Txt(string path)
		{
			return Go(path).GetComponent<Text>().text;
		}

		static bool On(string path)
		{
			return Go(path).activeSelf;
		}

		static float Y(string path)
		{
			return Go(path).transform.localPosition.y;
		}

		static bool Has(string name)
		{
			return Host.Objects.Any(g => g.name == name);
		}

		/// <summary>
		/// The half-second wait lets a press's effects settle before the asserts. Tests call
		/// Game.Press directly where a state must be checked right away, such as the ad type chosen
		/// at purchase time.
		/// </summary>
		static void Press(string obj, string method, string arg = null)
		{
			Game.Press(obj, method, arg);
			Game.Wait(0.5f);
		}

		/// <summary>
		/// Looks only under Canvas/Tuto/ and returns null when no guide exists, which the tutorial
		/// steps expect when no guide text is shown. The "Tutorial: " prefix is stripped so the
		/// steps can compare only the step text.
		/// </summary>
		static string Guide()
		{
			GameObject g = Host.Objects.FirstOrDefault(o => o.name == "Guide" && Host.PathOf(o).StartsWith("Canvas/Tuto/"));
			return g == null ? null : g.GetComponent<Text>().text.Replace("Tutorial: ", "");
		}

		[Fact]
		public void FiveSlidesOpenSwitchAndCloseMovingCharacterBackgroundAndHud()
		{
			SavedGame();
			// The array order must match DEFINE.SLIDE, because each index is cast to that enum and
			// compared with curIdx.
			string[] names = { "Mental", "Muscle", "Job", "Home", "Shop" };
			for (int i = 0; i < 5; i++)
			{
				Press("SlideMgr", "Touch" + names[i]);
				Assert.Equal((DEFINE.SLIDE)i, SlideMgr.Inst.curIdx);
				Assert.True(On("Slide" + names[i]) && On("Menu" + names[i] + "/Selected") && !On("Menu" + names[i] + "/NoneSelected"));
				// Opening a slide must close the one opened before it. Index 0 has no earlier
				// slide to check.
				Assert.True(i == 0 || !On("Slide" + names[i - 1]) && !On("Menu" + names[i - 1] + "/Selected"));
			}
			Assert.True(GLOBAL.bSlideShow && On("Slides/Close"));
			// These are the raised positions while a slide is shown. Closing must put them back to
			// the values checked after TouchClose.
			Assert.Equal(1.75f, Y("Canvas/Character"), 3);
			Assert.Equal(510f, Y("HUD/gMoveHud"), 3);
			Assert.Equal(1.5f, Y("Background_0000(Clone)/Sky"), 3);
			Press("SlideMgr", "TouchClose");
			Assert.False(GLOBAL.bSlideShow || On("SlideShop") || On("Slides/Close"));
			Assert.Equal(DEFINE.SLIDE.NONE, SlideMgr.Inst.curIdx);
			Assert.Equal(0.5f, Y("Canvas/Character"), 3);
			Assert.Equal(0f, Y("HUD/gMoveHud"), 3);
			Assert.Equal(1.0f, Y("Background_0000(Clone)/Sky"), 3);
		}

		[Fact]
		public void MentalTrainingLevelUpSpendsEnergyAndRaisesTapEnergy()
		{
			// With 100 energy the first upgrade costs 15, leaving 85. The next cost is 27, and a
			// tap then gives +2, so energy becomes 87.
			SavedGame(() => GLOBAL.fEnergy = 100);
			Press("SlideMgr", "TouchMental");
			Assert.True(On("Mental/BtnAble"));
			Press("Mental", "TouchUpgrade");
			Assert.Equal("85", Txt("HUD/tEnergy"));
			Assert.Equal("lv. 2", Txt("Mental/tLv"));
			Assert.Equal("27", Txt("Mental/Cost"));
			Assert.Equal("+2", Txt("Mental/Up"));
			Game.Tap();
			Assert.Equal((T_BigInteger)87, GLOBAL.fEnergy);
			Reboot();
			Assert.Equal(2, GLOBAL.MentalStat.iLevel);
			Assert.Equal((T_BigInteger)87, GLOBAL.fEnergy);
		}

		[Fact]
		public void APressOnAHiddenButtonIsRefusedAndChangesNothing()
		{
			// With 10 energy the upgrade button is hidden, and calling TouchUpgrade directly must
			// still leave level and energy unchanged.
			SavedGame(() => GLOBAL.fEnergy = 10);
			Press("SlideMgr", "TouchMental");
			Assert.False(On("Mental/BtnAble"));
			Press("Mental", "TouchUpgrade");
			Assert.Equal(1, GLOBAL.MentalStat.iLevel);
			Assert.Equal((T_BigInteger)10, GLOBAL.fEnergy);
			// A second TouchClose when nothing is open must leave curIdx at NONE.
			Press("SlideMgr", "TouchClose");
			Press("SlideMgr", "TouchClose");
			Assert.Equal(DEFINE.SLIDE.NONE, SlideMgr.Inst.curIdx);
		}

		[Fact]
		public void MuscleLevelUpRaisesIncomeAndGrowsTheBodyEveryFiveLevels()
		{
			SavedGame(() => GLOBAL.fEnergy = 100000);
			// The first three upgrades take Muscle0 to level 4 and keep the chest scale the same.
			// The fourth upgrade, reaching level 5, grows it to 1.0225.
			float start = Go("Body/Chest_L").transform.localScale.x;
			Press("SlideMgr", "TouchMuscle");
			for (int i = 0; i < 3; i++)
			{
				Press("Muscle0", "TouchUpgrade");
			}
			Assert.Equal(start, Go("Body/Chest_L").transform.localScale.x);
			Press("Muscle0", "TouchUpgrade");
			Assert.Equal(1.0225f, Go("Body/Chest_L").transform.localScale.x, 4);
			for (int i = 1; i < 9; i++)
			{
				Press("Muscle" + i, "TouchUpgrade");
			}
			// Four Muscle0 upgrades cost 557 together, and each of Muscle1 to Muscle8 costs 60
			// once. Those 12 upgrades also match the 12 muscle points.
			Assert.Equal((T_BigInteger)(100000 - 557 - 8 * 60), GLOBAL.fEnergy);
			Assert.Equal((T_BigInteger)16, GLOBAL.WaitEnergy);
			Assert.Equal("12", Txt("HUD/tMusclePoint"));
			Assert.Equal("lv. 4", Txt("Muscle0/tLv"));
			Assert.Equal("371", Txt("Muscle0/Cost"));
			Reboot();
			Assert.Equal(5, GLOBAL.MuscleStat[0].iLevel);
			Assert.Equal((T_BigInteger)16, GLOBAL.WaitEnergy);
			Assert.Equal((T_BigInteger)12, GLOBAL.iMusclePoint);
		}

		[Fact]
		public void ForcedAdComesOnScheduleAndAtMostEightTimesADay()
		{
			// Save writes stored keys before the game loads. The day counter is set to its cap of
			// 8 with the last ad 25 hours ago, and it reads 1 after the next forced ad.
			SavedGame(() =>
			{
				GLOBAL.fEnergy = 100000;
				Save("MuscleLevelUpTimes", 44);
				Save("DayMuscleLevelUpAdTimes", 8);
				Save("lastMuscleLevelUpAdTime", DateTime.Now.AddHours(-25));
			});
			Press("SlideMgr", "TouchMuscle");
			// Each level-up count is paired with whether a forced ad is due at that count.
			// Game.Press returns the invoked method's result, which is cast to bool.
			int[] times = { 44, 45, 46, 65, 305, 315, 510, 515 };
			bool[] ads = { false, true, false, true, false, true, true, false };
			for (int i = 0; i < times.Length; i++)
			{
				GLOBAL.MuscleLevelUpTimes = times[i];
				Assert.True(ads[i] == (bool)Game.Press("Muscle0", "GetIsPlayForceAd"), times[i] + " level-ups");
			}
			GLOBAL.MuscleLevelUpTimes = 44;
			// At count 44 an upgrade starts the forced level-up ad. After it is watched, level is
			// 3, energy is up 5000 from its value after the press, the count is 46, and the tips
			// show for less than 1.5 s.
			Press("Muscle0", "TouchUpgrade");
			Assert.Equal(DEFINE.AD.AD_FORCELEVELUP, AdsMgr.Inst.iType);
			Assert.Equal(1, GLOBAL.DayMuscleLevelUpAdTimes);
			Assert.False(Prj.UI.UiMgr.Inst.gMuscleADLevelUpTips.activeSelf);
			T_BigInteger energy = GLOBAL.fEnergy;
			WatchAd();
			Assert.True(Prj.UI.UiMgr.Inst.gMuscleADLevelUpTips.activeSelf);
			Assert.Equal(3, GLOBAL.MuscleStat[0].iLevel);
			Assert.Equal(energy + 5000, GLOBAL.fEnergy);
			Assert.Equal(46, GLOBAL.MuscleLevelUpTimes);
			Game.Wait(1.5f);
			Assert.False(Prj.UI.UiMgr.Inst.gMuscleADLevelUpTips.activeSelf);
			// At the daily cap, the press that reaches count 65 must not show an ad: AchiveData[5]
			// stays the same. The new count 65 is still saved.
			GLOBAL.DayMuscleLevelUpAdTimes = 8;
			GLOBAL.MuscleLevelUpTimes = 64;
			T_BigInteger adsShown = GLOBAL.AchiveData[5];
			Press("Muscle0", "TouchUpgrade");
			Assert.Equal(adsShown, GLOBAL.AchiveData[5]);
			Assert.Equal(65, ES2.Load<int>("MuscleLevelUpTimes"));
		}

		[Fact]
		public void SkillUnlocksWithMentalLevelAndLevelsUpWithMoney()
		{
			// At mental level 4 skill slot 1 is locked with unlock level 5. The upgrade to 5 opens
			// the unlock popup with the protein description. Buying at price 500 takes money from
			// 600 to 100 and hides the buy button.
			SavedGame(() =>
			{
				GLOBAL.MentalStat.iLevel = 4;
				GLOBAL.fEnergy = 1000;
				GLOBAL.fMoney = 600;
			});
			Press("SlideMgr", "TouchMental");
			Assert.True(On("SkillSlot1/BtnLocked") && !On("SkillSlot1/BtnBuy"));
			Assert.Equal("lv. 5", Txt("SkillSlot1/BtnLocked/UnlockLevel"));
			Press("Mental", "TouchUpgrade");
			Assert.Equal(DEFINE.POPUP.POPUP_SKILLUNLOCK, Prj.Popup.PopupMgr.Inst.curIdx);
			Assert.True(GLOBAL.bPopupShow && On("DescProtein") && !On("DescSteroid"));
			Press("PopupSkillunlock", "TouchClose");
			Assert.False(GLOBAL.bPopupShow);
			Assert.True(On("SkillSlot1/BtnBuy") && !On("SkillSlot1/BtnLocked"));
			Assert.Equal("500", Txt("SkillSlot1/BtnBuy/Price"));
			Press("SkillSlot1", "TouchUpgrade");
			Assert.Equal(2, GLOBAL.skills[1].iLevel);
			Assert.Equal((T_BigInteger)100, GLOBAL.fMoney);
			Assert.Equal("6", Txt("SkillSlot1/tEnergy"));
			Assert.False(On("SkillSlot1/BtnBuy"));
			Reboot();
			Assert.Equal(2, GLOBAL.skills[1].iLevel);
			Assert.Equal((T_BigInteger)100, GLOBAL.fMoney);
		}

		[Fact]
		public void RechargeSkillUnlocksAtItsOwnMentalLevelWithoutTouchingMeditation()
		{
			// Mental level 15 unlocks slot 3 at level 1, and skills[0] must keep its level 3.
			SavedGame(() =>
			{
				GLOBAL.MentalStat.iLevel = 15;
				GLOBAL.fMoney = 1000;
				GLOBAL.skills[0].iLevel = 3;
				GLOBAL.skills[1].iLevel = 1;
				GLOBAL.skills[2].iLevel = 1;
			});
			Press("SlideMgr", "TouchMental");
			Assert.Equal(1, GLOBAL.skills[3].iLevel);
			Assert.Equal(3, GLOBAL.skills[0].iLevel);
			Assert.True(On("SkillSlot3/BtnBuy") && !On("SkillSlot3/BtnLocked"));
			Assert.Equal("500", Txt("SkillSlot3/BtnBuy/Price"));
		}

		[Fact]
		public void SkillsMeditateFeedProteinBoostWithSteroidAndRechargeByAd()
		{
			// WaitEnergy is set after loading. Steroid pays 50 times touch energy at once. Over
			// the 15 s wait, meditation and protein add 100 more times touch energy plus 10 * 10.
			SavedGame(() =>
			{
				GLOBAL.MentalStat.iLevel = 10;
				GLOBAL.skills[0].iLevel = GLOBAL.skills[2].iLevel = 1;
				GLOBAL.skills[1].iLevel = 5;
			});
			GLOBAL.WaitEnergy = 60;
			T_BigInteger touch = GLOBAL.TouchEnergy, start = GLOBAL.fEnergy;
			Press("SteroidSkill", "InvokeSkill");
			Assert.Equal(start + touch * 50, GLOBAL.fEnergy);
			Press("MeditationSkill", "InvokeSkill");
			Press("ProteinSkill", "InvokeSkill");
			Game.Wait(15);
			Assert.Equal(start + touch * 150 + 10 * 10, GLOBAL.fEnergy);
			Assert.True(GLOBAL.skills.Take(3).All(s => s.bActive && s.bCooldown));
			// During cooldown a second meditation call adds nothing. Recharge plays a skill ad,
			// clears the active and cooldown flags of the first three skills, and puts itself on
			// cooldown, so meditation works again.
			Press("MeditationSkill", "InvokeSkill");
			Assert.Equal(start + touch * 150 + 10 * 10, GLOBAL.fEnergy);
			Press("RechargeSkill", "InvokeSkill");
			Assert.Equal(DEFINE.AD.AD_SKILL, AdsMgr.Inst.iType);
			WatchAd();
			Assert.True(GLOBAL.skills.Take(3).All(s => !s.bActive && !s.bCooldown));
			Assert.True(GLOBAL.skills[3].bCooldown);
			Press("MeditationSkill", "InvokeSkill");
			Assert.True(GLOBAL.skills[0].bActive && On("Skill0/SkillObj"));
		}

		[Fact]
		public void ChosenJobPaysMoneyDressesTheBodyAndShowsItsPopupInTheDeviceLanguage()
		{
			// Muscle level 6 offers job 1 but not job 2. The game is quit and booted in German to
			// check the job name text in the popup.
			SavedGame(() => GLOBAL.MuscleStat[0].iLevel = 6);
			Game.Quit();
			Boot(SystemLanguage.German);
			Game.Wait(0.5f);
			Press("SlideMgr", "TouchJob");
			Assert.True(On("Job1/BtnSelect") && !On("Job2/BtnSelect"));
			Press("Job1", "TouchUpgrade");
			Assert.Equal(DEFINE.JOB.LIFEGUARD, GLOBAL.MyJob);
			Assert.Equal(DEFINE.POPUP.POPUP_NEWJOB, Prj.Popup.PopupMgr.Inst.curIdx);
			Assert.Equal("Rettungsschwimmer", Txt("PopupJobunlock(Clone)/tJobName"));
			Assert.Equal("2", Txt("HUD/tMoneyPerSec"));
			// Each true flag in JOB_MUSCLE[1] should give one Job_0001_ body piece, both now and
			// after Reboot.
			int pieces = DEFINE.JOB_MUSCLE[1].Count(b => b);
			Assert.Equal(pieces, Host.Objects.Count(g => g.name.StartsWith("Job_0001_")));
			Press("PopupJobunlock", "TouchClose");
			T_BigInteger money = GLOBAL.fMoney;
			Game.Wait(2);
			// ">=" is used because income over 2 s at 2 per second can add more than 2.
			Assert.True(GLOBAL.fMoney >= money + 2);
			Assert.True(On("Job1/BtnSelected"));
			Reboot();
			Assert.Equal(DEFINE.JOB.LIFEGUARD, GLOBAL.MyJob);
			Assert.Equal((T_BigInteger)2, GLOBAL.WaitMoney);
			Assert.Equal(pieces, Host.Objects.Count(g => g.name.StartsWith("Job_0001_")));
		}

		[Fact]
		public void HomeAndVehicleAreBoughtSelectedAndBuffIncome()
		{
			SavedGame(() =>
			{
				GLOBAL.fMoney = 1500;
				GLOBAL.MyJob = DEFINE.JOB.DELIVERY;
				GLOBAL.WaitMoney = 10;
			});
			// WaitEnergy is set after loading, so the 210 energy per second is computed from it
			// after Home1 is bought.
			GLOBAL.WaitEnergy = 12000;
			Press("SlideMgr", "TouchHome");
			Assert.True(On("Home1/BtnBuy") && !On("Home2/BtnBuy") && On("Home0/BtnSelected"));
			T_BigInteger money = GLOBAL.fMoney;
			// Home1 costs 300, and the forced ad type is checked right away before any wait. After
			// the wait, background 0001 replaces 0000.
			Game.Press("Home1", "TouchUpgrade");
			Assert.Equal(money - 300, GLOBAL.fMoney);
			Assert.Equal(DEFINE.AD.AD_FORCE, AdsMgr.Inst.iType);
			Game.Wait(0.5f);
			Assert.True(Has("Background_0001(Clone)") && !Has("Background_0000(Clone)"));
			Assert.Equal("210", Txt("HUD/tEnergyPerSec"));
			Assert.True(On("Home1/BtnSelected") && On("Home0/BtnSelect"));
			// Switches to the vehicle tab. Vehicle0 costs 1000 and raises money per second from 10
			// to 11.
			Press("HomeSld", "TouchSelect", "1");
			money = GLOBAL.fMoney;
			Game.Press("Vehicle0", "TouchUpgrade");
			Assert.Equal(money - 1000, GLOBAL.fMoney);
			Game.Wait(0.5f);
			Assert.True(Has("Vehicles_0000(Clone)"));
			Assert.Equal("11", Txt("HUD/tMoneyPerSec"));
			// Selecting an already owned Home0 costs nothing, and after Reboot home 0 is still
			// selected while home 1 stays unlocked.
			Press("HomeSld", "TouchSelect", "0");
			money = GLOBAL.fMoney;
			Game.Press("Home0", "TouchUpgrade");
			Assert.Equal(money, GLOBAL.fMoney);
			Reboot();
			Assert.True(GLOBAL.iSelectBG == 0 && GLOBAL.bHomeUnlock[1] && GLOBAL.iSelectVehicle == 0);
			Assert.True(Has("Background_0000(Clone)") && Has("Vehicles_0000(Clone)"));
		}

		[Fact]
		public void ShopTradesHundredJewelsForFiveHoursOfIncome()
		{
			SavedGame(() =>
			{
				GLOBAL.iJewel = 250;
				GLOBAL.MuscleStat[0].iLevel = 3;
				GLOBAL.MyJob = DEFINE.JOB.DELIVERY;
				GLOBAL.WaitMoney = 1;
			});
			// Muscle level 3 gives a WaitEnergy of 2.
			Assert.Equal((T_BigInteger)2, GLOBAL.WaitEnergy);
			Press("SlideMgr", "TouchShop");
			Assert.True(On("Shop0/BtnAble") && On("Shop1/BtnAble"));
			Assert.Equal("600", Txt("Shop0/tEnergy"));
			T_BigInteger energy = GLOBAL.fEnergy;
			Game.Press("Shop0", "TouchUpgrade");
			Assert.Equal(energy + 600, GLOBAL.fEnergy);
			T_BigInteger money = GLOBAL.fMoney;
			Game.Press("Shop1", "TouchUpgrade");
			// 18000 money is WaitMoney 1 times 18000 seconds, which is five hours. Both purchases
			// cost 100 jewels, so 250 becomes 50 and both buttons are disabled.
			Assert.Equal(money + 18000, GLOBAL.fMoney);
			Assert.Equal(50, GLOBAL.iJewel);
			Assert.Equal("50", Txt("HUD/tJewel"));
			Assert.False(On("Shop0/BtnAble") || On("Shop1/BtnAble"));
			Reboot();
			Assert.Equal(50, GLOBAL.iJewel);
		}

		[Fact]
		public void TutorialGuidesANewGameThroughMentalMeditationMuscleJobHomeAndShop()
		{
			// After a 4 s start and 15 taps, the tutorial shows step 1/2 of mental training at
			// index 2.
			NewGame();
			Game.Wait(4);
			for (int i = 0; i < 15; i++)
			{
				Game.Tap();
			}
			Assert.Equal("Mental training (1/2)", Guide());
			Assert.Equal(2, GLOBAL.tutoIdx);
			(string, string, string, int)[] steps =
			{
				("SlideMgr", "TouchMental", "Mental training (2/2)", 3), ("Mental", "TouchUpgrade", "Meditation (1/1)", 4),
				("MeditationSkill", "InvokeSkill", null, 5), ("", "", "Muscles (1/2)", 5), ("SlideMgr", "TouchMuscle", "Muscles (2/2)", 6),
				("Muscle0", "TouchUpgrade", "Job (1/2)", 7), ("SlideMgr", "TouchJob", "Job (2/2)", 8), ("Job0", "TouchUpgrade", null, 9),
				("PopupJobunlock", "TouchClose", null, 9), ("", "", "Home (1/2)", 9), ("SlideMgr", "TouchHome", "Home (2/2)", 10),
				("Home1", "TouchUpgrade", "Shop (1/1)", 11), ("SlideMgr", "TouchShop", null, 12),
			};
			// Each step holds an object, a method, the expected guide text (null when no guide
			// shows) and the expected tutoIdx. An empty object means waiting 12 s and tapping
			// instead of pressing.
			foreach ((string obj, string method, string guide, int idx) in steps)
			{
				if (obj == "")
				{
					if (guide.StartsWith("Home"))
					{
						// Gives exactly 300 money, the Home1 price, so the later Home1 purchase
						// step can go through.
						GLOBAL.fMoney = 300;
					}
					Game.Wait(12);
					Game.Tap();
				}
				else
				{
					Press(obj, method);
					Game.Wait(0.5f);
				}
				Assert.Equal(guide, Guide());
				Assert.Equal(idx, GLOBAL.tutoIdx);
				// The number of true tutorial flags must equal the index after each step.
				Assert.Equal(idx, GLOBAL.bTutoProcess.Count(b => b));
			}
			Assert.True(GLOBAL.bTutoCompleted);
			Reboot();
			Assert.True(GLOBAL.bTutoCompleted && ES2.Load<bool>("bTutoCompleted"));
			Assert.Equal(12, GLOBAL.tutoIdx);
			// After Reboot with the tutorial finished, Canvas/Tuto has no TutoMgr component.
			Assert.Null(Go("Canvas/Tuto").GetComponent<Prj.Tuto.TutoMgr>());
		}

	}
}
