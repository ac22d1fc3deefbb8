/*
 * Lists the muscles that just levelled up, using the type-to-old-level dictionary from MainMgr. It
 * shows up to three rows of sprite, name, old level and new level, and hides the rows left unused.
 * Closing refreshes the slide display, hides the popup and then clears MainMgr's dictionary.
 */
using UnityEngine;
using ELNOVO.Global;
using UnityEngine.UI;
using ELNOVO.util;
using System.Collections.Generic;
using ELNOVO.Platform;
using ELNOVO.Manager;
using Prj.UI;
using Prj.Game;
using Prj.Slide;

namespace Prj.Popup
{
	public class PopupLevelUpResult : BasePopup 
	{
		public Image[] imgMuscles;
		public Text[] txtNames;
		public Text[] txtLvs;
		public Text[] txtUpLvs;

		bool bGet = true;

		/// <summary>
		/// Keys are muscle types that index GameMgr's sprite and name arrays and GLOBAL.MuscleStat.
		/// Values are the level before the upgrade.
		/// </summary>
		Dictionary<int,int> adTypetoLvDic = new Dictionary<int, int>();

		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);

			bGet = true;

			adTypetoLvDic = MainMgr.Inst.GetLevelUpTypeLvDic ();

			int index = 0;
			// Rows are filled in dictionary order, so the dictionary must not hold more entries
			// than the row arrays have slots.
			foreach(KeyValuePair<int,int> item in adTypetoLvDic)
			{              
				int key = item.Key;

				imgMuscles[index].sprite = GameMgr.Inst.muscleSprites[key];
				txtNames[index].text = GameMgr.Inst.muscleNames[key];
				// Both levels are shown one lower than stored: an old value of 5 and a current
				// iLevel of 7 display as lv.4 ->lv.6.
				txtLvs[index].text = "lv."+(item.Value-1);
				txtUpLvs[index].text = "->lv."+(GLOBAL.MuscleStat[key].iLevel-1);

				index++;
			}

			// With fewer than three entries, the trailing rows are switched off through their
			// parent object. With Count 1, rows 2 and 1 are hidden and row 0 stays.
			if (adTypetoLvDic.Count < 3) {
				index = adTypetoLvDic.Count;
				for (int i = 2; i >= index; i--) {
					txtLvs [i].transform.parent.gameObject.SetActive (false);
				}
			}
		}
		public override void OnHidePopup (bool callback)
		{
			base.OnHidePopup (callback);			
		}
		public override void OnHidePopupNow (bool callback)
		{
			base.OnHidePopupNow (callback);			
		}
		public override void OnUpdatePopup ()
		{
			base.OnUpdatePopup ();
		}		
		public override void OnSetPopupData ()
		{
			base.OnSetPopupData ();
			this.ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
			this.HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
			
			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public override void OnSetPopupButton ()
		{
			base.OnSetPopupButton ();
		}

		void OnShowCallBack()
		{
		}
		
		void OnHideCallBack()
		{
			m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}

		public void TouchClose()
		{
			Debug.Log ("TouchClose");
			GLOBAL.bTouch = false;

			SlideMgr.Inst.SetDisplay ();
			PopupMgr.Inst.HidePopup (false);

			// Cleared only after hiding, so the next level-up starts from an empty dictionary.
			MainMgr.Inst.ClearLevelUpTypeLvDic ();
		}


		public void TouchADReward()
		{
			Debug.Log ("TouchADReward");
			if(!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
		}

	}
}
