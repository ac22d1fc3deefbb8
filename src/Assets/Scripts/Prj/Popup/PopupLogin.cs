/*
 * Shows the login reward of energy and money and pays it out. Closing adds the base amounts once
 * and saves them. A rewarded video instead adds six times the amounts and hides the popup. bGet is
 * reset on every show and lets the video reward apply only once per showing.
 */
using UnityEngine;
using ELNOVO.Global;
using UnityEngine.UI;
using ELNOVO.util;
using ELNOVO.Platform;
using ELNOVO.Manager;
using Prj.UI;
using Prj.Game;
using Prj.Slide;

namespace Prj.Popup
{
	public class PopupLogin : BasePopup {

		public Text tEnergy;
		public Text tMoney;

		bool bGet = true;

		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);

			bGet = true;

			// Utils.formatNumberBI formats the reward values for display.
			tEnergy.text = Utils.formatNumberBI (GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (GLOBAL.biRewardMoney);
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

			tEnergy.text = Utils.formatNumberBI (GLOBAL.biRewardEnergy);
			tMoney.text = Utils.formatNumberBI (GLOBAL.biRewardMoney);

			// Base payout: the amounts are added to the player's totals, then money and energy are
			// saved and the muscle point and slide displays are refreshed.
			GLOBAL.fEnergy += GLOBAL.biRewardEnergy;
			GLOBAL.fMoney += GLOBAL.biRewardMoney;

			DataMgr.Inst.SaveMoney ();
			DataMgr.Inst.SaveEnergy ();

			UiMgr.Inst.SetMusclePoint ();
			SlideMgr.Inst.SetDisplay ();

			PopupMgr.Inst.HidePopup (false);
		}


		public void TouchDoubleReward()
		{
			Debug.Log ("TouchDoubleReward");
			if(!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;

			// The video call alone pays nothing; GetReward runs only when AdsMgr raises
			// onGetReward.
			AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_LOGIN);
			AdsMgr.Inst.onGetReward += GetReward;
		}


		public void GetReward()
		{
			Debug.Log ("GetReward : "+bGet);

			// This guard stops a repeated event in the same showing from paying anything extra.
			if (!bGet) {
				return;
			}

			Debug.Log ("GLOBAL.biRewardCoin : "+GLOBAL.biRewardEnergy);
			Debug.Log ("GLOBAL.biRewardMoney : "+GLOBAL.biRewardMoney);

			// The video payout is six times the base: a biRewardEnergy of 100 adds 600 energy.
			GLOBAL.fEnergy += GLOBAL.biRewardEnergy*6;
			GLOBAL.fMoney += GLOBAL.biRewardMoney*6;

			UiMgr.Inst.SetMusclePoint ();
			SlideMgr.Inst.SetDisplay ();

			PopupMgr.Inst.HidePopup (false);

			bGet = false;

		}

	}
}
