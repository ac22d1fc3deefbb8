/*
 * Shows the mini-game tutorial; closing it flags the mini-game to start. The base hooks are passed
 * straight through. OnSetPopupData and the hide callback park the popup at DEFINE.STARTPOS
 * inactive.
 */
using UnityEngine;
using ELNOVO.Global;
using UnityEngine.UI;
using ELNOVO.util;
using ELNOVO.Platform;
using ELNOVO.Manager;
using Prj.UI;
using Prj.Game;

namespace Prj.Popup
{
	public class PopupMiniTuto : BasePopup {
	
		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);
									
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
			if(!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;

			// Set before hiding. PopupMinigame.TouchStartGame sets this flag to false when a
			// mini-game is picked.
			GLOBAL.bMiniStart = true;

			PopupMgr.Inst.HidePopup(false);
		}
	}
}
