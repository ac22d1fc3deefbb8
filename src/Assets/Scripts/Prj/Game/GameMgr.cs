/*
 * Runs the main game scene. Start sets the singleton and copies the mental stat into touch energy.
 * It then starts the passive energy and money loops, plays music, chooses popups by the previous
 * scene, and starts the autosave and drone loops. Each loop is a MEC coroutine that waits, does
 * its work and then starts a fresh copy of itself. Update arms a 90-second timer that offers the
 * muscle level-up ad popup, and OnDisable writes progress back through DataMgr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;
using MEC;
using Prj.Slide;
using Prj.Popup;
using ELNOVO.Platform;

namespace Prj.Game
{
	public class GameMgr : MonoBehaviour
	{
		public static GameMgr Inst;

		public CharacterMgr chaMgr;
		public LevelMgr levMgr;
		public TouchMgr touchMgr;
		public SlideMgr sldMgr;
		public GameObject gDron;

		public Sprite[] muscleSprites;
		public string[] muscleNames;
		public SldObjectMuscle[] sldObjectMuscles;

		//////////////////////////////////
		float rewardPopupUITimer; //计时器
		bool isRewardTimer = true;
		Sequence mySequence;
		//////////////////////////////////

		// Use this for initialization
		void Start ()
		{
			Inst = this;

			// Touch income starts equal to the mental stat's current value; LevelMgr.LevelUpMental
			// keeps the two in step afterwards.
			GLOBAL.TouchEnergy = GLOBAL.MentalStat.fCurStat;

			StartGetEnergy();
			StartGetMoney();

			SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME);

			// Scenes ordered before the first minigame lead to the reward checks. Each flag is
			// tested on its own, so one start can request several popups; returning from a
			// minigame shows only the minigame popup.
			if((int)GLOBAL.PreviousSceneIdx < (int)DEFINE.SCENE.MINI1)
			{
				DataMgr.Inst.LoadRewardTime();

				if (GLOBAL.bShowRewardPopup)
				{
					PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_REWARD);
				}

                if (GLOBAL.bDailyRewardShow)
                {
                    PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILY);
					
                }
				if(GLOBAL.bEvtDailyRewardShow)
				{
					PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILYBONUS_EVENT);
				}

				if(GLOBAL.bEvtDailyRewardShow2)
				{
					PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DAILYBONUS_EVENT2);
				}

			}
			else if((int)GLOBAL.PreviousSceneIdx >= (int)DEFINE.SCENE.MINI1)
			{
				PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINIGAME);
			}

			// AppearDron appends each drone flight tween to this one sequence.
			mySequence = DOTween.Sequence();

			GLOBAL.bSlideShow = false;

			gDron.SetActive(true);

			Timing.RunCoroutine(SaveData());
			Timing.RunCoroutine(DronSet());
		}
		
		// Update is called once per frame
		void Update ()
		{
			// Fires once 90 seconds after arming; isRewardTimer then stays false until
			// SetRewardPopupUITimer resets both values, while the timer keeps counting.
			if (rewardPopupUITimer > 90 && isRewardTimer)
            {
                CheckPopupRewardLevelUpUI();

                isRewardTimer = false;
            }
			rewardPopupUITimer += Time.deltaTime; //计时器
		}

		
		public void SetRewardPopupUITimer()
        {
            isRewardTimer = true;
            rewardPopupUITimer = 0;
        }

		/// <summary>
		/// Offers the ad only if one of the first nine muscles is below DEFINE.MAX_LEVEL; if all
		/// are maxed it returns without re-arming. After more than 24 hours since the last ad the
		/// daily count is reset to 0 first. When today's count is used up the timer is re-armed, so
		/// the check repeats 90 seconds later.
		/// </summary>
		public void CheckPopupRewardLevelUpUI()  //测试条件：1正常2有红点弹出(结束)3.有行是最大值的肌肉时(结束)4.当天次数用尽5.一天后
        {
            bool bHasNoMaxMuscle = false; //是否有没有达到最大值的肌肉，若有，则开始定时器
            for (int i = 0; i < 9; i++)
            {
                if (GLOBAL.MuscleStat[i].iLevel < DEFINE.MAX_LEVEL)
                {
                    bHasNoMaxMuscle = true;
                    break;
                }
            }
            if (bHasNoMaxMuscle == false)
            {
                return;
            }

            DateTime myLastTime = DataMgr.Inst.GetLastRewardLevelUpAdTime();

            if ((DateTime.Now - myLastTime).TotalHours > 24)            //超过一天，重新计次数
            {
                Debug.Log("#########  超过一天，重新计数");
				DataMgr.Inst.SaveDayRewardLevelUpTimes(0);
                Debug.Log("&&&&&&&  弹出肌肉大爆发");
                PopADMuscleLevelUp();
                return;
            }
            else
            {
                int iWatchTimes = DataMgr.Inst.GetDayRewardLevelUpTimes();
                if (iWatchTimes >= DEFINE.DAY_MAX_REWARDLEVELUP_TIMES)               //当前日期次数已用完
                {
                    Debug.Log("！！！！！！ 当天次数已用尽！");
                    SetRewardPopupUITimer();
                    return;
                }
                else                                                                //正常弹出
                {
                    Debug.Log("&&&&&&&  弹出肌肉大爆发");
                    PopADMuscleLevelUp();
                    return;
                }
            }
        }


		void OnApplicationFocus(bool hasFocus)
		{
		}

		void OnApplicationPause(bool pauseStatus)
		{
			if(pauseStatus == true)
			{
            }
		}

		void OnEnable()
		{
		}

		void OnDisable()
		{
			Debug.Log("OnDisable");
			DataMgr.Inst.SaveRewardTime();

			DataMgr.Inst.SaveEnergy ();
			DataMgr.Inst.SaveMoney ();
			DataMgr.Inst.SaveSkills ();
		}

		public void StartGetEnergy()
		{
			// The global flag stops a second self-repeating loop from starting and adding income
			// twice per second. With a rate of 0 nothing starts; LevelMgr calls this after each
			// muscle level-up, so the loop begins once income exists.
			if(GLOBAL.bEnergyStart == true)
			{
				return;
			}

			if(GLOBAL.WaitEnergy != 0)
			{
				GLOBAL.bEnergyStart = true;
				Timing.RunCoroutine(GetEnergy());
			}
		}

		public void StartGetMoney()
		{
			if(GLOBAL.bMoneyStart == true)
			{
				return;
			}

			// Same guard for the money loop; SelectJob calls this after setting a job's income.
			if(GLOBAL.WaitMoney != 0)
			{
				GLOBAL.bMoneyStart = true;
				Timing.RunCoroutine(GetMoney());
			}
		}

		IEnumerator<float> SaveData()
		{
			yield return Timing.WaitForSeconds(DEFINE.SAVE_TIME);

			DataMgr.Inst.SaveData();

			Timing.RunCoroutine(SaveData());
		}

		IEnumerator<float> DronSet()
		{
			yield return Timing.WaitForSeconds(DEFINE.DRON_APPEAR_TIME);

			// With no energy income the drone stays away and the wait simply repeats.
			if(GLOBAL.WaitEnergy == 0)
			{
				Timing.RunCoroutine(DronSet());
			}
			else
			{
				AppearDron();
			}
		}

		void AppearDron()
		{
			SoundMgr.Inst.PlaySFX(SOUND.SFX_ANGEL);

			gDron.SetActive(true);
			// Starts at (-500, 490) and flies to x 550; EndDron hides it and restarts the
			// appearance wait.
			gDron.GetComponent<RectTransform>().localPosition = new Vector3(-500, 490, 0);
			mySequence.Append(gDron.GetComponent<RectTransform>().DOLocalMoveX(550, DEFINE.DRON_FLYING_TIME).OnComplete(EndDron));
		}

		void EndDron()
		{
			gDron.SetActive(false);

			Timing.RunCoroutine(DronSet());
		}

		public void TouchDron()
		{
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_AD);
		}

		public void PopADMuscleLevelUp()
		{
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_REWARD_LEVELUP);
		}

		public void PopADDoubleIncome()
		{
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_DOUBLEINCOME);
		}


		/// <summary>
		/// Each second adds a sixtieth of WaitEnergy, doubled during double income, plus
		/// iHomeBuffVar percent of that share; background 0 has no bonus. Example: WaitEnergy 600,
		/// buff 20 gives 600/60 = 10 plus 600*20/6000 = 2, so 12. The rate is read each tick, so
		/// level-ups apply without a restart.
		/// </summary>
		IEnumerator<float> GetEnergy()
		{
			yield return Timing.WaitForSeconds(1.0f);
			int incomeParam = 1;
			if (GLOBAL.tPlayDoubleIncome)
			{
				incomeParam = 2;
			}

			if(GLOBAL.iSelectBG != 0)
			{
				GLOBAL.fEnergy += GLOBAL.WaitEnergy * incomeParam / 60 + GLOBAL.WaitEnergy * incomeParam * DEFINE.iHomeBuffVar[GLOBAL.iSelectBG] / 6000;
			}
			else
			{
				GLOBAL.fEnergy += GLOBAL.WaitEnergy  * incomeParam / 60;
			}

			//Save long-term achivement data
			GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.ENERGY] = GLOBAL.fEnergy;
			DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.ENERGY);

			UI.UiMgr.Inst.SetEnergy();
			SlideMgr.Inst.SetDisplay();
			Timing.RunCoroutine(GetEnergy());
		}

		/// <summary>
		/// Each second adds WaitMoney, doubled during double income, plus a vehicle bonus in
		/// tenths; -1 means no vehicle. Example: 100 doubled is 200, and buff 3 adds 200*3/10 = 60,
		/// giving 260.
		/// </summary>
		IEnumerator<float> GetMoney()
		{
			yield return Timing.WaitForSeconds(1.0f);
			int incomeParam = 1;
			if (GLOBAL.tPlayDoubleIncome)
			{
				incomeParam = 2;
			}
			if (GLOBAL.iSelectVehicle != -1)
			{
				GLOBAL.fMoney += GLOBAL.WaitMoney * incomeParam + GLOBAL.WaitMoney * incomeParam * DEFINE.iVehicleBuffVar[GLOBAL.iSelectVehicle] / 10;
			}
			else
			{
				GLOBAL.fMoney += GLOBAL.WaitMoney * incomeParam;
			}

			UI.UiMgr.Inst.SetMoney();

			//Save long-term achivement data
			GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.MONEY] = GLOBAL.fMoney;
			DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.MONEY);

			Timing.RunCoroutine(GetMoney());
		}
	}
}
