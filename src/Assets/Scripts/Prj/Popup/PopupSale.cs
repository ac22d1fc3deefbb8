/*
 * Sale prompt popup with two buttons. TouchClose dismisses it with a sound; GoShop clears
 * GLOBAL.bPopupShow, opens the shop through SlideMgr and then hides the popup. Both handlers
 * return at once while GLOBAL.bTouch is false and clear it before acting, so further taps are
 * ignored until it is set true again.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ES2Internal;
using Prj.Slide;
using UnityEngine;
using UnityEngine.UI;
namespace Prj.Popup
{
	public class PopupSale : BasePopup
	{
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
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
		/// Puts the popup back at DEFINE.STARTPOS and deactivates it once hidden, matching what
		/// OnSetPopupData does at setup.
		/// </summary>
		private void OnHideCallBack()
		{
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public void TouchClose()
		{
			Debug.Log("TouchClose");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.SFX_JEWEL);
			PopupMgr.Inst.HidePopup(false);
		}
		public void GoShop()
		{
			Debug.Log("GoShop");
			if (!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;
			SoundMgr.Inst.PlaySFX(SOUND.SFX_JEWEL);
			GLOBAL.bPopupShow = false;
			SlideMgr.Inst.TouchShop();
			PopupMgr.Inst.HidePopup(false);
		}
	}
}
