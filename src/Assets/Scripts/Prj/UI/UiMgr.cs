/*
 * Drives the in-game HUD as a singleton set in Awake. It formats GLOBAL's energy, money, jewel and
 * muscle-point values into texts, runs fever mode, slides part of the HUD, shows a timed tip and
 * routes popup buttons. Fever state lives in GLOBAL (bFever, fFeverTime, fFeverGauge), so other
 * scripts can read it and Start redraws from it. AddFever fills the gauge one call at a time until
 * StartFever runs, Update counts the fever down, and EndFever resets it. OnDestroy clears a
 * running fever so the next instance starts without one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.util;
using Prj.Game;
using Prj.Popup;

namespace Prj.UI
{
	public class UiMgr : MonoBehaviour
	{
		public static UiMgr Inst;

		// HUD 수치
		public Text tEnergy;
		public Text tMoney;
		public Text tJewel;
		public Text tMusclePoint;
		public Text tEnergyPerSec;
		public Text tMoneyPerSec;

		// 피버
		public Image imgFeverGauge;
		public GameObject gFever;
		public int iFeverTouch = 50;
		public float fFeverDuration = 10.0f;

		// 슬라이드와 함께 움직이는 HUD
		public GameObject gMoveHud;
		public float fMoveUpY = 510.0f;

		public GameObject gBannerAd;

		public GameObject gMuscleADLevelUpTips;
		public float fTipsTime = 2.0f;

		public UnityEvent<int> jewelAdEndEvent = new UnityEvent<int>();

		private float fMoveDownY;

		void Awake()
		{
			Inst = this;
		}

		void Start()
		{
			// The resting Y is recorded once here, and MoveUp and MoveDown tween relative to it,
			// so they need Start to have run first; before that fMoveDownY is still 0.
			fMoveDownY = gMoveHud.transform.localPosition.y;

			gFever.SetActive(GLOBAL.bFever);
			gMuscleADLevelUpTips.SetActive(false);
			imgFeverGauge.fillAmount = GLOBAL.fFeverGauge;

			SetMusclePoint();
		}

		void Update()
		{
			if (!GLOBAL.bFever)
			{
				return;
			}

			GLOBAL.fFeverTime -= Time.deltaTime;
			if (GLOBAL.fFeverTime <= 0)
			{
				EndFever();
			}
			else
			{
				// The gauge shows the fraction of fever time left, e.g. 4 of 10 seconds gives 0.4.
				GLOBAL.fFeverGauge = GLOBAL.fFeverTime / fFeverDuration;
				imgFeverGauge.fillAmount = GLOBAL.fFeverGauge;
			}
		}

		void OnDestroy()
		{
			if (GLOBAL.bFever)
			{
				GLOBAL.bFever = false;
				GLOBAL.fFeverTime = 0;
				GLOBAL.fFeverGauge = 0;
			}
		}

		// HUD ---------------------------------------

		public void SetEnergy()
		{
			tEnergy.text = Utils.formatNumberBI(GLOBAL.fEnergy);
		}

		public void SetMoney()
		{
			tMoney.text = Utils.formatNumberBI(GLOBAL.fMoney);
		}

		public void SetJewel()
		{
			tJewel.text = Utils.formatNumberBI(GLOBAL.iJewel);
		}

		public void SetMusclePoint()
		{
			SetEnergy();
			SetMoney();
			SetJewel();

			tMusclePoint.text = Utils.formatNumberBI(GLOBAL.iMusclePoint);

			int incomeParam = 1;
			if (GLOBAL.tPlayDoubleIncome)
			{
				incomeParam = 2;
			}

			// The base rate is WaitEnergy divided by 60, e.g. WaitEnergy 6000 with double income
			// gives 12000 / 60 = 200. Each term is truncated separately by integer division.
			T_BigInteger energyPerSec = GLOBAL.WaitEnergy * incomeParam / 60;
			if (GLOBAL.iSelectBG != 0)
			{
				// The home buff is a percentage of the base rate, because x * buff / 6000 equals
				// (x / 60) * buff / 100. With WaitEnergy 6000 and a buff of 20, this adds 20 to a
				// base of 100.
				energyPerSec += GLOBAL.WaitEnergy * incomeParam * DEFINE.iHomeBuffVar[GLOBAL.iSelectBG] / 6000;
			}
			tEnergyPerSec.text = Utils.formatNumberBI(energyPerSec);

			// Money is not divided by 60. The vehicle buff counts in tenths, e.g. WaitMoney 100
			// with a buff of 3 gives 100 + 30 = 130.
			T_BigInteger moneyPerSec = GLOBAL.WaitMoney * incomeParam;
			if (GLOBAL.iSelectVehicle != -1)
			{
				moneyPerSec += GLOBAL.WaitMoney * incomeParam * DEFINE.iVehicleBuffVar[GLOBAL.iSelectVehicle] / 10;
			}
			tMoneyPerSec.text = Utils.formatNumberBI(moneyPerSec);
		}

		// 피버 --------------------------------------

		public void AddFever()
		{
			// Taps during a fever neither fill the gauge nor restart the fever.
			if (GLOBAL.bFever)
			{
				return;
			}

			GLOBAL.fFeverGauge += 1.0f / iFeverTouch;
			// Each call adds 1/50 (0.02). After 49 calls the gauge is 0.98, which is below the
			// 0.99 threshold. The half-step margin lets the 50th call pass even if float rounding
			// leaves the sum just under 1.0.
			if (GLOBAL.fFeverGauge > 1.0f - 0.5f / iFeverTouch)
			{
				StartFever();
			}
			imgFeverGauge.fillAmount = GLOBAL.fFeverGauge;
		}

		void StartFever()
		{
			GLOBAL.bFever = true;
			GLOBAL.fFeverTime = fFeverDuration;
			GLOBAL.fFeverGauge = 1.0f;

			gFever.SetActive(true);
			CharacterMgr.Inst.SetFeverAction(true);

			SoundMgr.Inst.PlaySFX(SOUND.SFX_FEVER_START);
			SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME_FEVER, true);
		}

		void EndFever()
		{
			GLOBAL.bFever = false;
			GLOBAL.fFeverTime = 0;
			GLOBAL.fFeverGauge = 0;

			imgFeverGauge.fillAmount = 0;
			gFever.SetActive(false);
			CharacterMgr.Inst.SetFeverAction(false);

			SoundMgr.Inst.PlaySFX(SOUND.SFX_FEVER_END);
			SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME, true);
		}

		// 슬라이드 ------------------------------------

		public void MoveUp()
		{
			gMoveHud.transform.DOLocalMoveY(fMoveDownY + fMoveUpY, DEFINE.SLIDE_IN_TIME);
		}

		public void MoveDown()
		{
			gMoveHud.transform.DOLocalMoveY(fMoveDownY, DEFINE.SLIDE_IN_TIME);
		}

		// 광고 / 팁 -----------------------------------

		public void CloseBannerAd()
		{
			gBannerAd.SetActive(false);
		}

		public void ShowMuscleADLevelUpTips()
		{
			gMuscleADLevelUpTips.SetActive(true);
			// The old timer is stopped first, so a repeated call restarts the full fTipsTime
			// countdown instead of an earlier one hiding the tip too soon. The by-name form is
			// used because StopCoroutine(string) only stops coroutines that were started by name.
			StopCoroutine("HideMuscleADLevelUpTips");
			StartCoroutine("HideMuscleADLevelUpTips");
		}

		IEnumerator HideMuscleADLevelUpTips()
		{
			yield return new WaitForSeconds(fTipsTime);
			gMuscleADLevelUpTips.SetActive(false);
		}

		// 팝업 버튼 -----------------------------------

		public void TouchPopup(int _iIdx)
		{
			// Presses are ignored while any popup is shown.
			if (GLOBAL.bPopupShow)
			{
				return;
			}

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			DEFINE.POPUP popupIdx = (DEFINE.POPUP)_iIdx;
			if (popupIdx == DEFINE.POPUP.POPUP_SHARE)
			{
				ShareManager.Inst.makePostImage0();
			}

			PopupMgr.Inst.ShowPopup(popupIdx);
		}
	}
}
