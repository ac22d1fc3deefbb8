/*
 * Shows the unlock screen for the player's current job. On each show it fills the name and
 * description from per-language tables chosen by GLOBAL.sLocale, and replaces the job image under
 * gImgParent. OnSetPopupData wires the show and hide callbacks and parks the popup at
 * DEFINE.STARTPOS inactive, and the hide callback returns it there. The buttons close the popup
 * through PopupMgr, open the share panel, or share and count a share achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.util;
using ELNOVO.Manager;
using Prj.UI;
using Prj.Game;

namespace Prj.Popup
{
	public class PopupJobunlock : BasePopup 
	{

		public Text tJobName;
		public Text tJobDescription;

		public GameObject gShare;
		public GameObject gImgParent;

		private GameObject gJobImg;

		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);

			// The locale picks which pair of DEFINE tables is indexed by (int)GLOBAL.MyJob, so
			// each table needs an entry for every job value.
			if (GLOBAL.sLocale.Equals ("Korean")) {
				tJobName.text = DEFINE.JOB_NAME[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION[(int)GLOBAL.MyJob];
			}else if(GLOBAL.sLocale.Equals("Russian")){
				tJobName.text = DEFINE.JOB_NAME_RU[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_RU[(int)GLOBAL.MyJob];
			}else if (GLOBAL.sLocale.Equals("Japanese")) {
				// Only the Japanese branch changes fonts, loading the same Resources font for both
				// texts. The other branches leave whatever font each Text already has.
				tJobName.font = Resources.Load<Font>("Font/Japaness");
				tJobDescription.font = Resources.Load<Font>("Font/Japaness");
				tJobName.text = DEFINE.JOB_NAME_JP[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_JP [(int)GLOBAL.MyJob];
			}else if(GLOBAL.sLocale.Equals("German")){
				tJobName.text = DEFINE.JOB_NAME_DE[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_DE[(int)GLOBAL.MyJob];
			}else if(GLOBAL.sLocale.Equals("Portuguese")){
				tJobName.text = DEFINE.JOB_NAME_PT[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_PT[(int)GLOBAL.MyJob];
			}else if (GLOBAL.sLocale.Equals("Spanish")) {
				tJobName.text = DEFINE.JOB_NAME_ES[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_ES[(int)GLOBAL.MyJob];
			}else if (GLOBAL.sLocale.Equals ("English")) {
				tJobName.text = DEFINE.JOB_NAME_EN[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_EN[(int)GLOBAL.MyJob];
			}else {
				tJobName.text = DEFINE.JOB_NAME_CH[(int)GLOBAL.MyJob];
				tJobDescription.text = DEFINE.JOB_DISCRIPTION_CH[(int)GLOBAL.MyJob];
			}
			// The image from an earlier showing is destroyed first, so repeated shows don't stack
			// several job images under gImgParent.
			if (gJobImg != null) {
				Destroy (gJobImg);
				gJobImg = null;
			}

			gJobImg = Utils.LoadPrefabJobImg (gImgParent, (int)GLOBAL.MyJob);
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

			// GLOBAL.bTouch works as a shared input gate. A close only goes through when it is
			// set, and clearing it blocks further taps until other code sets it again.
			if (!GLOBAL.bTouch) {
				return;
			}
			GLOBAL.bTouch = false;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			PopupMgr.Inst.HidePopup (false);
		}

		public void TouchShareActive()
		{
			Debug.Log ("TouchShareActive");

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			// Unlike close, this neither checks nor clears GLOBAL.bTouch.
			gShare.SetActive(true);
		}

		public void TouchShare(int _iType)
		{
			Debug.Log ("TouchShare : "+_iType);

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
			// 0 posts to Facebook, 1 to Twitter and 2 to the generic share. Any other value shares
			// nothing but still reaches the achievement count below.
			switch (_iType) {
			case 0:
				ELNOVO.Platform.ShareManager.Inst.shareToFacebook(0);
				break;
			case 1:
				ELNOVO.Platform.ShareManager.Inst.shareToTwitter(0);
				break;
			case 2:
				ELNOVO.Platform.ShareManager.Inst.shareGeneric(0);
				break;
			}
			// Each call adds one to the share achievement counter and saves just that entry.
			GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.SHARE]++;
			DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.SHARE);
		}

	}
}
