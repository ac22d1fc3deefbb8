/*
 * Share popup that previews GLOBAL.ScreenShot and sends it to a chosen network. Showing starts the
 * GetImg coroutine, which checks once a second until a screenshot exists, then builds a sprite
 * from it and starts the character animation. TouchShare calls ShareManager, increments and saves
 * the share achievement count, and hides the popup.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using Prj.Game;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Prj.Popup
{
	public class PopupShare : BasePopup
	{
		public Image shareImg;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			base.StartCoroutine("GetImg");
		}
		private IEnumerator GetImg()
		{
			// The one-second wait comes before each check, so the preview appears no sooner than a
			// second after showing.
			yield return new WaitForSeconds(1f);
			if (GLOBAL.ScreenShot != null)
			{
				try
				{
					// The rect covers the whole texture. With the pivot at the center and 1 pixel
					// per unit, the sprite is as many units wide as the texture is pixels.
					Rect rec = new Rect(0f, 0f, (float)GLOBAL.ScreenShot.width, (float)GLOBAL.ScreenShot.height);
					Debug.Log("w:" + GLOBAL.ScreenShot.width + " / h:" + GLOBAL.ScreenShot.height);
					this.shareImg.sprite = Sprite.Create(GLOBAL.ScreenShot, rec, new Vector2(0.5f, 0.5f), 1f);
					CharacterMgr.Inst.PlayAni(true);
				}
				catch (Exception e)
				{
					// A failure to build the sprite is only logged; the preview keeps its previous
					// sprite and no further check is started.
					Debug.Log("err :" + e);
				}
			}
			else
			{
				// With no screenshot yet, a fresh GetImg waits another second and checks again,
				// repeating until one is set.
				base.StartCoroutine("GetImg");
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
			PopupMgr.Inst.HidePopup(false);
		}
		public void TouchShare(int _iType)
		{
			if (!GLOBAL.bTouch)
			{
				return;
			}
			Debug.Log("TouchShare : " + _iType);
			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			// 0 is Facebook, 1 Twitter and 2 the generic share. Any other value shares nothing but
			// still counts toward the achievement and closes the popup.
			switch (_iType)
			{
			case 0:
				ShareManager.Inst.shareToFacebook(1);
				break;
			case 1:
				ShareManager.Inst.shareToTwitter(1);
				break;
			case 2:
				ShareManager.Inst.shareGeneric(1);
				break;
			}
			GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.SHARE]++;
			DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.SHARE);
			PopupMgr.Inst.HidePopup(false);
		}
	}
}
