/*
 * Opens the mini-game menu and starts each of the four games from its card. Each game is played
 * through taps, swipes and waits. The tests then check the score and jewel texts on the result
 * popup, the jewels paid and saved, and the five-minute wait that follows on the card. Each game
 * test runs StartMini, ResultShown and TakeReward in that order. Two further tests cover the PvP
 * scene's aiming, AI shots and rounds.
 */
using System;
using Example;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Popup;
using Prj.Pvp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Dumbbell.Tests
{
	public class MiniGameTests : GameTest
	{
		static GameObject Obj(string _path)
		{
			foreach (GameObject go in Host.Objects)
			{
				// The leading slash makes the match start at a path segment, so MiniCard1/BtnPlay
				// does not also match MiniCard11/BtnPlay. The first active match wins; null means
				// none is active.
				if (go.activeInHierarchy && Host.PathOf(go).EndsWith("/" + _path))
				{
					return go;
				}
			}
			return null;
		}

		static string Txt(string _path)
		{
			GameObject go = Obj(_path);
			return go == null ? null : go.GetComponent<Text>().text;
		}

		static void Trained()
		{
			for (int i = 0; i < 9; i++)
			{
				// Muscles 0 to 8 get levels 10 to 18, so the menu's CHEST text reads 10.
				GLOBAL.MuscleStat[i].iLevel = 10 + i;
			}
		}

		static void StartMini(int _iIdx, DEFINE.POPUP _tuto)
		{
			Game.Press("UiMgr", "TouchPopup", "POPUP_MINIGAME");
			Game.Wait(0.5f);
			Game.Press("PopupMinigame", "TouchStartGame", _iIdx.ToString());
			// Card indexes start at 0 while scene names start at Mini1, so index 1 loads Mini2.
			WaitFor(() => Host.CurrentScene == "Mini" + (_iIdx + 1), 2);
			Game.Wait(0.5f);
			Assert.Equal(_tuto, PopupMgr.Inst.curIdx);
			Assert.True(GLOBAL.bPopupShow);
			// Each game first shows its own tutorial popup, and closing it is what sets
			// bMiniStart.
			Game.Press("PopupMiniTuto", "TouchClose");
			Game.Wait(0.2f);
			Assert.False(GLOBAL.bPopupShow);
			Assert.True(GLOBAL.bMiniStart);
		}

		static void ResultShown(string _score, string _jewel)
		{
			// Waits up to 40 s because the tank game runs its countdown to zero before the result
			// appears.
			WaitFor(() => GLOBAL.bPopupShow && PopupMgr.Inst.curIdx == DEFINE.POPUP.POPUP_MINI_REWARD, 40);
			Game.Wait(0.5f);
			Assert.Equal(_score, Txt("PopupMiniResult(Clone)/tScore"));
			Assert.Equal(_jewel, Txt("PopupMiniResult(Clone)/tJewel"));
		}

		static void TakeReward(int _iIdx, int _iJewels)
		{
			Game.Press("PopupMiniResult", "TouchReward");
			WaitFor(() => Host.CurrentScene == "Game", 2);
			Game.Wait(0.5f);
			Assert.Equal(_iJewels, GLOBAL.iJewel);
			// Checking the ES2 value as well shows the reward is saved at once, not at the next
			// timed save.
			Assert.Equal(_iJewels, ES2.Load<int>("iJewel"));
			Assert.Equal(DEFINE.POPUP.POPUP_MINIGAME, PopupMgr.Inst.curIdx);
			Assert.Null(Obj("MiniCard" + _iIdx + "/BtnPlay"));
			// Once played, the card hides Play and shows an ad restart with a five-minute wait. It
			// reads 00:04:5x after the few seconds spent returning.
			Assert.Matches("^00:04:5\\d$", Txt("MiniCard" + _iIdx + "/BtnAdRestart/LeftTime"));
		}

		[Fact]
		public void MenuShowsEachCardAndAnAdRestartsAWaitingGame()
		{
			SavedGame(() =>
			{
				Trained();
				GLOBAL.bPlayMini[1] = false;
				GLOBAL.tMiniTime[1] = DateTime.Now.AddMinutes(3);
			});
			Game.Press("UiMgr", "TouchPopup", "POPUP_MINIGAME");
			Game.Wait(0.5f);
			Assert.Equal(DEFINE.POPUP.POPUP_MINIGAME, PopupMgr.Inst.curIdx);
			Assert.Equal("10", Txt("MiniCard0/CHEST"));
			Assert.Equal("64", Txt("MiniCard0/Total"));
			Assert.Equal("40", Txt("MiniCard1/Total"));
			Assert.Equal("51", Txt("MiniCard2/Total"));
			Assert.Equal("1", Txt("MiniCard3/Mental"));
			Assert.NotNull(Obj("MiniCard0/BtnPlay"));
			Assert.Null(Obj("MiniCard0/BtnAdRestart"));
			Assert.Null(Obj("MiniCard1/BtnPlay"));
			// tMiniTime three minutes ahead shows as 00:03:00 or, a second later, 00:02:5x.
			Assert.Matches("^00:0(2:5\\d|3:00)$", Txt("MiniCard1/BtnAdRestart/LeftTime"));

			// An ad restart ends the wait: Play comes back, bPlayMini1 is saved true, and the game
			// can then start into Mini2.
			Game.Press("MiniCard1", "OnBtnPlayAdRestart");
			WatchAd();
			Assert.NotNull(Obj("MiniCard1/BtnPlay"));
			Assert.Null(Obj("MiniCard1/BtnAdRestart"));
			Assert.True(ES2.Load<bool>("bPlayMini1"));
			Game.Press("PopupMinigame", "TouchStartGame", "1");
			WaitFor(() => Host.CurrentScene == "Mini2", 2);
		}

		[Fact]
		public void WaitEndsWhileAwayCountsFromTheSavedDateAndLastsFiveMinutesOverARestart()
		{
			SavedGame(() =>
			{
				GLOBAL.bPlayMini[0] = false;
				GLOBAL.tMiniTime[0] = DateTime.Now.AddSeconds(-1);
				GLOBAL.bPlayMini[2] = false;
				GLOBAL.tMiniTime[2] = DateTime.Now.AddMinutes(4);
			});
			// The reboot checks each wait against the clock. Card 0's end a second ago frees it
			// and saves that, while card 2 has about 240 s left, with 230 to 240 allowing for boot
			// time.
			Assert.True(GLOBAL.bPlayMini[0]);
			Assert.True(ES2.Load<bool>("bPlayMini0"));
			Assert.False(GLOBAL.bPlayMini[2]);
			Assert.InRange(GLOBAL.lMiniLeftTime[2], 230, 240);

			// SetMini starts a fresh wait and GetMiniCheck computes about 300 s left. After saving
			// and rebooting, the wait still counts down from that end rather than starting over.
			DataMgr.Inst.SetMini(3);
			DataMgr.Inst.GetMiniCheck(3);
			Assert.False(GLOBAL.bPlayMini[3]);
			Assert.InRange(GLOBAL.lMiniLeftTime[3], 295, 300);
			DataMgr.Inst.SaveMiniTime();
			Reboot();
			Assert.False(GLOBAL.bPlayMini[3]);
			Assert.InRange(GLOBAL.lMiniLeftTime[3], 290, 300);
			Assert.False(GLOBAL.bPlayMini[2]);
		}

		[Theory]
		[InlineData(0.5f, "21")]
		[InlineData(1.5f, "43")]
		public void PunchMachineScoresTheStoppedGaugeAndAnAdGivesSixTimesTheJewels(float _fGaugeSeconds, string _sScore)
		{
			SavedGame(Trained);
			StartMini(0, DEFINE.POPUP.POPUP_MINI_TUTORIAL);
			// The first tap starts the gauge and the second stops it after the given time: 0.5 s
			// scores 21 and 1.5 s scores 43. The third tap moves on to the result.
			Game.Tap();
			Game.Wait(_fGaugeSeconds);
			Game.Tap();
			Game.Wait(0.2f);
			Game.Tap();
			ResultShown(_sScore, "10");
			Assert.Equal(_sScore, Txt("Mini01/tScore"));

			// A watched ad multiplies the 10 jewels by six to 60 and leaves only the plain reward
			// button.
			Game.Press("PopupMiniResult", "TouchRewardAd");
			WatchAd();
			Assert.Equal("60", Txt("PopupMiniResult(Clone)/tJewel"));
			Assert.NotNull(Obj("PopupMiniResult(Clone)/BtnsReward"));
			Assert.Null(Obj("PopupMiniResult(Clone)/BtnsRewardAndAd"));
			TakeReward(0, 60);
		}

		[Fact]
		public void TankCountsDestroyedTanksUntilTheTimeIsOver()
		{
			SavedGame();
			StartMini(1, DEFINE.POPUP.POPUP_MINI_TUTORIAL01);
			Game.Tap();
			// The first tap starts the game; a hundred more taps at once destroy one tank. The
			// timer has already left 30 before the result waits for it to reach 0.
			for (int i = 0; i < 100; i++)
			{
				Game.Tap();
			}
			Assert.Equal("1", Txt("Mini02/tScore"));
			Assert.NotEqual("30", Txt("Mini02/Time"));
			ResultShown("1", "10");
			Assert.Equal("0", Txt("Mini02/Time"));
			Assert.NotNull(Obj("Mini02/Guide1"));
			TakeReward(1, 10);
		}

		[Theory]
		[InlineData(true, "24")]
		[InlineData(false, "22")]
		public void FootballKickScoresTheDistanceByTheArrowAndAFailedAdKeepsTheJewels(bool _bHigh, string _sScore)
		{
			SavedGame();
			StartMini(2, DEFINE.POPUP.POPUP_MINI_TUTORIAL02);
			Game.Tap();
			Transform arrow = Obj("Scene0/Arrow").transform;
			// rotation.z is a quaternion component, not an angle. Above 0.8 the arrow points high
			// and scores 24 m; below 0.2 it points low and scores 22 m.
			WaitFor(() => _bHigh ? arrow.rotation.z > 0.8f : arrow.rotation.z < 0.2f, 3);
			Game.Tap();
			WaitFor(() => Obj("Mini03/Scene1") != null, 2);
			ResultShown(_sScore, "10");
			Assert.Equal(_sScore + " m", Txt("Mini03/tScore"));

			Game.Press("PopupMiniResult", "TouchRewardAd");
			// Result 1 is a failed ad, so the jewels stay at 10.
			Game.Press("AdsMgr", "HandleShowResult", "1");
			Game.Wait(0.5f);
			Assert.Equal("10", Txt("PopupMiniResult(Clone)/tJewel"));
			TakeReward(2, 10);
		}

		[Fact]
		public void ArcheryScoresAShotWideOfTheCentreZeroAndPaysTenJewels()
		{
			SavedGame(() =>
			{
				GLOBAL.MentalStat.iLevel = 100;
				for (int i = 0; i < 4; i++)
				{
					GLOBAL.skills[i].iLevel = 1;
				}
			});
			StartMini(3, DEFINE.POPUP.POPUP_MINI_TUTORIAL03);
			// A swipe from (360, 640) to (460, 740) lands wide of the target's centre, which
			// scores 0 but still pays 10 jewels.
			Game.Swipe(360, 640, 460, 740);
			ResultShown("0", "10");
			Assert.Equal("0", Txt("Mini04/tScore"));
			Assert.NotNull(Obj("Mini04/Target"));
			TakeReward(3, 10);
		}

		[Fact]
		public void PassiveIncomeComesBackInTheGameAfterAMiniGame()
		{
			SavedGame(() =>
			{
				Trained();
				GLOBAL.WaitMoney = 7;
			});
			StartMini(1, DEFINE.POPUP.POPUP_MINI_TUTORIAL01);
			// Leaving the tank game early returns to Game. There, WaitMoney 7 over 2.1 s must add
			// at least 14 money, and the HUD must show the formatted amount.
			Game.Press("Mini02", "TouchClose");
			WaitFor(() => Host.CurrentScene == "Game", 2);
			Game.Wait(0.5f);
			T_BigInteger energy = GLOBAL.fEnergy;
			T_BigInteger money = GLOBAL.fMoney;
			Game.Wait(2.1f);
			Assert.True(GLOBAL.fEnergy > energy, "no energy income after the mini-game");
			Assert.True(GLOBAL.fMoney >= money + 14, "no money income after the mini-game");
			Assert.Equal(ELNOVO.util.Utils.formatNumberBI(GLOBAL.fMoney), Txt("HUD/tMoney"));
		}

		[Fact]
		public void PvpAimsBySwipeTheTimerAndAiShootAndABallOutOfTheRingDropsOut()
		{
			SavedGame();
			Game.Load("Pvp");
			Game.Wait(0.2f);
			PvpMgr pvp = Obj("PvpMgr").GetComponent<PvpMgr>();
			Game.Press("PopupMgr", "ShowPopup", "POPUP_PVP_TUTORIAL");
			Game.Wait(0.5f);
			Assert.NotNull(Obj("PopupPvpTuto(Clone)/Page1"));
			Game.Press("PopupPvpTuto", "TouchNext");
			Assert.NotNull(Obj("PopupPvpTuto(Clone)/Page2"));
			Assert.Null(Obj("PopupPvpTuto(Clone)/Page1"));
			// While the tutorial shows page 2, a swipe only brings the state to SELECT_DIRECTION.
			// After the tutorial is closed, the same swipe completes the aim.
			Game.Swipe(200, 1000, 700, 100);
			Assert.Equal(DEFINE.PVP_STATE.SELECT_DIRECTION, pvp.state);
			Game.Press("PopupPvpTuto", "TouchClose");
			Game.Wait(0.1f);
			Assert.False(GLOBAL.bPopupShow);

			Game.Swipe(200, 1000, 700, 100);
			Assert.Equal(DEFINE.PVP_STATE.SELECT_DIRECTION_COMPLETED, pvp.state);
			Assert.Equal("1", Txt("PvpUi/Round"));
			WaitFor(() => pvp.state == DEFINE.PVP_STATE.SHOOT_THE_BALL, 8);
			Game.Wait(0.3f);
			Vector3 mine = pvp.players[0].gBody.transform.localPosition;
			// The swipe from (200, 1000) to (700, 100) sends the player's ball to negative x and
			// positive y in local space, and every AI player also aims and moves.
			Assert.True(mine.x < 0 && mine.y > 0, "shot the wrong way: " + mine);
			for (int i = 1; i < Scenes.PvpPlayers; i++)
			{
				Assert.NotNull(Obj("PlayerUi" + i + "/Completed"));
				Assert.NotEqual(Vector3.zero, pvp.players[i].gBody.transform.localPosition);
			}
			WaitFor(() => Txt("PvpUi/Round") == "2", 3);
			Assert.Equal(DEFINE.PVP_STATE.SELECT_DIRECTION, pvp.state);
			// By round 2 the player's ball has left the ring, so the player object is inactive and
			// its label is gone.
			Assert.False(pvp.players[0].gameObject.activeSelf);
			Assert.Null(Obj("Player0/Body/Label"));

			Game.Load("Pvp");
			Game.Wait(0.2f);
			// After reloading the scene, one swipe must print onSwipeEnd exactly once, so handlers
			// left from the first load do not fire as well.
			string sOut = Capture(() => Game.Swipe(200, 1000, 700, 100));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(sOut, "onSwipeEnd"));
		}

		[Fact]
		public void PvpRoundWithoutANewAimShootsTheLastAimAtItsOwnStrength()
		{
			SavedGame();
			Game.Load("Pvp");
			Game.Wait(0.2f);
			PvpMgr pvp = Obj("PvpMgr").GetComponent<PvpMgr>();
			Rigidbody2D body = pvp.players[0].gBody.GetComponent<Rigidbody2D>();
			// Only round 1 gets a swipe. Round 2 reshoots that aim at the same speed, compared to
			// three decimal places.
			Game.Swipe(600, 600, 400, 700);
			WaitFor(() => pvp.state == DEFINE.PVP_STATE.SHOOT_THE_BALL, 6);
			float fFirst = body.velocity.magnitude;
			WaitFor(() => Txt("PvpUi/Round") == "2", 3);
			WaitFor(() => pvp.state == DEFINE.PVP_STATE.SHOOT_THE_BALL, 6);
			Assert.Equal(fFirst, body.velocity.magnitude, 3);
		}
	}
}
