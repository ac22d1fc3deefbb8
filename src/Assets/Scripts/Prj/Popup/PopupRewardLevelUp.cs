using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Game;
using System;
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
		private bool bGet = true;
		private List<int> muscleIndexList = new List<int>();
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			this.bGet = true;
			this.muscleIndexList.Clear();
			List<int> list = new List<int>();
			for (int i = 0; i < 9; i++)
			{
				if (GLOBAL.MuscleStat[i].iLevel < DEFINE.MAX_LEVEL)
				{
					list.Add(i);
				}
			}
			int num = 0;
			if (list.Count >= 3)
			{
				while (num < 3)
				{
					int index = UnityEngine.Random.Range(0, list.Count);
					int num2 = list[index];
					list.Remove(num2);
					this.muscleIndexList.Add(num2);
					MainMgr.Inst.AddLevelUpTypeLvDic(num2, GLOBAL.MuscleStat[num2].iLevel);
					this.imgMuscles[num].sprite = GameMgr.Inst.muscleSprites[num2];
					this.txtNames[num].text = GameMgr.Inst.muscleNames[num2];
					this.txtLvs[num].text = "lv." + (GLOBAL.MuscleStat[num2].iLevel - 1);
					num++;
				}
			}
			else
			{
				num = list.Count;
				for (int j = 2; j >= num; j--)
				{
					this.txtLvs[j].transform.parent.gameObject.SetActive(false);
				}
				for (int k = 0; k < num; k++)
				{
					int num3 = list[k];
					this.muscleIndexList.Add(num3);
					MainMgr.Inst.AddLevelUpTypeLvDic(num3, GLOBAL.MuscleStat[num3].iLevel);
					this.imgMuscles[k].sprite = GameMgr.Inst.muscleSprites[num3];
					this.txtNames[k].text = GameMgr.Inst.muscleNames[num3];
					this.txtLvs[k].text = "lv." + (GLOBAL.MuscleStat[num3].iLevel - 1);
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
			this.ShowDelegate = new BasePopup.OnDelegateShowCallBack(this.OnShowCallBack);
			this.HideDelegate = new BasePopup.OnDelegateShowCallBack(this.OnHideCallBack);
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			base.gameObject.SetActive(false);
		}
		public override void OnSetPopupButton()
		{
			base.OnSetPopupButton();
		}
		private void OnShowCallBack()
		{
		}
		private void OnHideCallBack()
		{
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			base.gameObject.SetActive(false);
		}
		public void TouchClose()
		{
			UnityEngine.Debug.Log("TouchClose");
			GLOBAL.bTouch = false;
			Prj.Slide.SlideMgr.Inst.SetDisplay();
			PopupMgr.Inst.HidePopup(false);
			GameMgr.Inst.SetRewardPopupUITimer();
			MainMgr.Inst.ClearLevelUpTypeLvDic();
		}
		public void TouchADReward()
		{
			UnityEngine.Debug.Log("TouchADReward");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_LEVELUP);
			AdsMgr.Inst.onGetReward += new Action(this.GetReward);
		}
		public void GetReward()
		{
			UnityEngine.Debug.Log("GetReward : " + this.bGet);
			if (!this.bGet)
			{
				return;
			}
			for (int i = 0; i < this.muscleIndexList.Count; i++)
			{
				int num = this.muscleIndexList[i];
				for (int j = 0; j < 5; j++)
				{
					if (GLOBAL.MuscleStat[num].iLevel < DEFINE.MAX_LEVEL)
					{
						LevelMgr.Inst.LevelUpMuscle((DEFINE.MUSCLE_UP)num, false);
						GameMgr.Inst.sldObjectMuscles[num].SetNeedAmount();
						GameMgr.Inst.sldObjectMuscles[num].SetUpgrade();
					}
				}
			}
			DataMgr.Inst.SaveMuscles();
			DataMgr.Inst.SaveEnergy();
			DataMgr.Inst.SaveWaitEnergy();
			int num2 = DataMgr.Inst.GetDayRewardLevelUpTimes() + 1;
			if (num2 > DEFINE.DAY_MAX_REWARDLEVELUP_TIMES)
			{
				return;
			}
			DataMgr.Inst.SaveDayRewardLevelUpTimes(num2);
			DataMgr.Inst.SaveLastRewardLevelUpAdTime();
			Prj.Slide.SlideMgr.Inst.SetDisplay();
			PopupMgr.Inst.HidePopup(false);
			GameMgr.Inst.SetRewardPopupUITimer();
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_LEVELUP_RESULT, false);
			this.bGet = false;
		}
	}
}
