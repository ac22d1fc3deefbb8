/*
 * Offers closing, a reset button and picking a photo. Picking a photo opens the Android image
 * browser through ImageAndVideoPicker and then hides the popup through PopupMgr.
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
	public class PopupPhoto : BasePopup {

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

			if (!GLOBAL.bTouch) {
				return;
			}
			GLOBAL.bTouch = false;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			PopupMgr.Inst.HidePopup (false);
		}

		public void TouchReset()
		{
			Debug.Log ("TouchReset");

			// Checks the touch gate but leaves it set, and only plays the button sound.
			if (!GLOBAL.bTouch) 
			{
				return;
			}

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
		}

		public void TouchPhoto()
		{
			Debug.Log ("TouchPhoto");
			if (!GLOBAL.bTouch) 
			{
				return;
			}
			GLOBAL.bTouch = false;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			// Passes true, 1, 1 to the picker. The popup hides straight after the call, without
			// waiting for a result.
			ImageAndVideoPicker.AndroidPicker.BrowseImage (true, 1, 1);

			PopupMgr.Inst.HidePopup (false);
		}
	}
}
