/*
 * Shows a two-page PvP tutorial. Each show opens on page one, with gScene[0] and gBtn[1] visible.
 * TouchNext swaps to gScene[1] with gBtn[0], and TouchPrev swaps back. The page buttons check
 * GLOBAL.bTouch but leave it set, so the player can page freely; only close clears it.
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
	public class PopupPvpTuto : BasePopup {

		public GameObject[] gScene;
		public GameObject[] gBtn;
	
		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);

			// Resets to page one on every show, whatever page was open when it was last hidden.
			gScene [0].SetActive (true);
			gScene [1].SetActive (false);

			gBtn [1].SetActive (true);
			gBtn [0].SetActive (false);	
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

			if (!GLOBAL.bTouch) {
				return;
			}
			GLOBAL.bTouch = false;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			PopupMgr.Inst.HidePopup (false);
		}

		public void TouchNext()
		{
			Debug.Log ("TouchReset");

			if (!GLOBAL.bTouch) 
			{
				return;
			}

			// gBtn[0] pairs with page two and gBtn[1] with page one.
			gBtn [0].SetActive (true);
			gBtn [1].SetActive (false);
			gScene [1].SetActive (true);
			gScene [0].SetActive (false);

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
		}

		public void TouchPrev()
		{
			Debug.Log ("TouchReset");

			if (!GLOBAL.bTouch) 
			{
				return;
			}
			gBtn [1].SetActive (true);
			gBtn [0].SetActive (false);
			gScene [0].SetActive (true);
			gScene [1].SetActive (false);
			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
		}
	}
}
