/*
 * Shows a reward popup that offers level-ups for up to three muscle stats still below
 * DEFINE.MAX_LEVEL, and applies them after an ad reward. If at least three stats qualify, three
 * are picked at random. OnShowPopup stores the chosen stats in muscleIndexList and records each
 * one's current level with MainMgr. GetReward is hooked to AdsMgr by TouchADReward; it levels
 * those same stats, saves, counts the day's uses and swaps to the result popup. TouchClose clears
 * the MainMgr record instead.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Game;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Prj.Popup
{
	public class PopupRewardLevelUp : BasePopup
	{
		public Image[] imgMuscles;
		public Text[] txtNames;
		public Text[] txtLvs;
		public Text[] txtUpLvs;
		/// <summary>
		/// Guards GetReward so its level-ups run once per showing; OnShowPopup sets it back to
		/// true.
		/// </summary>
		private bool bGet = true;
		/// <summary>
		/// Muscle indexes shown in the slots, in slot order; GetReward reads them later.
		/// </summary>
		private List<int> muscleIndexList = new List<int>();
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			this.bGet = true;
			this.muscleIndexList.Clear();
			List<int> availableList = new List<int>();
			// Scans the nine muscle stats; only those under the level cap can be offered.
			for (int i = 0; i < 9; i++)
			{
				if (GLOBAL.MuscleStat[i].iLevel < DEFINE.MAX_LEVEL)
				{
					availableList.Add(i);
				}
			}
			int slotCount = 0;
			if (availableList.Count >= 3)
			{
				// Each pick removes the chosen index from availableList, so the three slots never
				// repeat a muscle.
				while (slotCount < 3)
				{
					int index = UnityEngine.Random.Range(0, availableList.Count);
					int muscleIdx = availableList[index];
					availableList.Remove(muscleIdx);
					this.muscleIndexList.Add(muscleIdx);
					MainMgr.Inst.AddLevelUpTypeLvDic(muscleIdx, GLOBAL.MuscleStat[muscleIdx].iLevel);
					this.imgMuscles[slotCount].sprite = GameMgr.Inst.muscleSprites[muscleIdx];
					this.txtNames[slotCount].text = GameMgr.Inst.muscleNames[muscleIdx];
					// The label shows the stored level minus one, e.g. a stored level of 4
					// displays "lv.3".
					this.txtLvs[slotCount].text = "lv." + (GLOBAL.MuscleStat[muscleIdx].iLevel - 1);
					slotCount++;
				}
			}
			else
			{
				slotCount = availableList.Count;
				// Hides the unused slots from the last one down: with one stat left, slots 2 and 1
				// are hidden, and with none, all three are.
				for (int j = 2; j >= slotCount; j--)
				{
					this.txtLvs[j].transform.parent.gameObject.SetActive(false);
				}
				for (int k = 0; k < slotCount; k++)
				{
					int muscleIdx = availableList[k];
					this.muscleIndexList.Add(muscleIdx);
					MainMgr.Inst.AddLevelUpTypeLvDic(muscleIdx, GLOBAL.MuscleStat[muscleIdx].iLevel);
					this.imgMuscles[k].sprite = GameMgr.Inst.muscleSprites[muscleIdx];
					this.txtNames[k].text = GameMgr.Inst.muscleNames[muscleIdx];
					this.txtLvs[k].text = "lv." + (GLOBAL.MuscleStat[muscleIdx].iLevel - 1);
				}
			}
		}
		public override void OnHidePopup(bool callback)
		{
			base.OnHidePopup(callback);
		}
		public override void OnHidePopupNow(bool callback)
		{
			base.OnHidePopupNow(callback);
		}
		public override void OnUpdatePopup()
		{
			base.OnUpdatePopup();
		}
		public override void OnSetPopupData()
		{
			base.OnSetPopupData();
			this.ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
			this.HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public override void OnSetPopupButton()
		{
			base.OnSetPopupButton();
		}
		private void OnShowCallBack()
		{
		}
		/// <summary>
		/// Returns the hidden popup to DEFINE.STARTPOS and deactivates it, the same state
		/// OnSetPopupData sets up.
		/// </summary>
		private void OnHideCallBack()
		{
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public void TouchClose()
		{
			Debug.Log("TouchClose");
			GLOBAL.bTouch = false;
			Prj.Slide.SlideMgr.Inst.SetDisplay();
			PopupMgr.Inst.HidePopup(false);
			GameMgr.Inst.SetRewardPopupUITimer();
			MainMgr.Inst.ClearLevelUpTypeLvDic();
		}
		public void TouchADReward()
		{
			Debug.Log("TouchADReward");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_LEVELUP);
			// GetReward is added to the reward event on every tap; bGet keeps repeated calls from
			// applying the bonus twice in one showing.
			AdsMgr.Inst.onGetReward += GetReward;
		}
		public void GetReward()
		{
			Debug.Log("GetReward : " + this.bGet);
			if (!this.bGet)
			{
				return;
			}
			for (int i = 0; i < this.muscleIndexList.Count; i++)
			{
				int muscleIdx = this.muscleIndexList[i];
				// Each chosen muscle gets up to five level-ups, stopping early once it reaches
				// DEFINE.MAX_LEVEL.
				for (int j = 0; j < 5; j++)
				{
					if (GLOBAL.MuscleStat[muscleIdx].iLevel < DEFINE.MAX_LEVEL)
					{
						LevelMgr.Inst.LevelUpMuscle((DEFINE.MUSCLE_UP)muscleIdx, false);
						GameMgr.Inst.sldObjectMuscles[muscleIdx].SetNeedAmount();
						GameMgr.Inst.sldObjectMuscles[muscleIdx].SetUpgrade();
					}
				}
			}
			DataMgr.Inst.SaveMuscles();
			DataMgr.Inst.SaveEnergy();
			DataMgr.Inst.SaveWaitEnergy();
			// This is the saved daily count plus this use. When it passes
			// DEFINE.DAY_MAX_REWARDLEVELUP_TIMES, the method returns after the level-ups are
			// already saved, leaving the popup open and bGet true.
			int dayTimes = DataMgr.Inst.GetDayRewardLevelUpTimes() + 1;
			if (dayTimes > DEFINE.DAY_MAX_REWARDLEVELUP_TIMES)
			{
				return;
			}
			DataMgr.Inst.SaveDayRewardLevelUpTimes(dayTimes);
			DataMgr.Inst.SaveLastRewardLevelUpAdTime();
			Prj.Slide.SlideMgr.Inst.SetDisplay();
			PopupMgr.Inst.HidePopup(false);
			GameMgr.Inst.SetRewardPopupUITimer();
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_LEVELUP_RESULT, false);
			this.bGet = false;
		}
	}
}
