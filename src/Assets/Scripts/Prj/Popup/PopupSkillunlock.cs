/*
 * Skill-unlock notice that shows one of two title, image and description sets. Set 1 appears when
 * the steroid skill has reached level 1 or above, set 0 otherwise. The close button plays a click
 * sound and hides the popup, gated by GLOBAL.bTouch.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;
using UnityEngine.UI;
namespace Prj.Popup
{
	public class PopupSkillunlock : BasePopup
	{
		public GameObject[] gTitleImg;
		public GameObject[] gSkillImg;
		public GameObject[] gSkillDescription;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			// All six objects are turned off first, so only the chosen set is visible even if an
			// earlier showing left the other set on.
			this.gTitleImg[0].SetActive(false);
			this.gTitleImg[1].SetActive(false);
			this.gSkillImg[0].SetActive(false);
			this.gSkillImg[1].SetActive(false);
			this.gSkillDescription[0].SetActive(false);
			this.gSkillDescription[1].SetActive(false);
			// Index 1 is used once the steroid skill's level is at least 1; a level of 0 shows
			// index 0.
			if (GLOBAL.skills[(int)DEFINE.SKILL.STEROID].iLevel >= 1)
			{
				this.gSkillImg[1].SetActive(true);
				this.gSkillDescription[1].SetActive(true);
				this.gTitleImg[1].SetActive(true);
			}
			else
			{
				this.gSkillImg[0].SetActive(true);
				this.gSkillDescription[0].SetActive(true);
				this.gTitleImg[0].SetActive(true);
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
		/// Resets the position to DEFINE.STARTPOS and deactivates the popup after it hides.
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
			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			PopupMgr.Inst.HidePopup(false);
		}
	}
}
