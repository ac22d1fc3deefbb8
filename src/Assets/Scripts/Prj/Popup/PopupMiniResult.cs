/*
 * Shows the score and jewel reward at the end of a mini-game. The reward button adds
 * GLOBAL.miniJewel to the player's jewels, saves, and switches back to the game BGM and scene. An
 * optional rewarded video multiplies the jewels first. gBtns[0] and gBtns[1] swap once the video
 * reward lands, and bGet limits the multiplier to once per showing.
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
	public class PopupMiniResult : BasePopup {

		public Text tScore;
		public Text tJewel;

		public GameObject[] gBtns;

		bool bGet = true;

		public override void OnShowPopup (bool callback)
		{
			base.OnShowPopup (callback);

			tScore.text = GLOBAL.miniScore.ToString ();
			tJewel.text = GLOBAL.miniJewel.ToString ();

			// Start state: the first button is visible and the second hidden; GetReward reverses
			// this.
			gBtns [0].SetActive (true);
			gBtns [1].SetActive (false);

			bGet = true;

			SoundMgr.Inst.PlaySFX (SOUND.SFX_CHEER);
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

		public void TouchReward()
		{
			Debug.Log ("TouchReward");

			// This sets the touch gate back to true rather than checking it, so input is enabled
			// again before the scene change.
			GLOBAL.bTouch = true;
			// Whatever miniJewel holds now is paid, including the multiplied value if the video
			// reward already ran.
			GLOBAL.iJewel += GLOBAL.miniJewel;

			SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

			Analytics.Inst.onMiniCompleted (GLOBAL.iSelectMiniType);

			DataMgr.Inst.SetMini (GLOBAL.iSelectMiniType);
			DataMgr.Inst.SaveJewel ();
			DataMgr.Inst.SaveMiniTime ();
			SoundMgr.Inst.PlayBGM (SOUND.BGM_GAME, true);

			PopupMgr.Inst.HidePopup (false);

			SceneMgr.Inst.ChangeScene (DEFINE.SCENE.GAME);

		}

		public void TouchRewardAd()
		{
			Debug.Log ("TouchRewardAd");
			if(!GLOBAL.bTouch)
			{
				return;
			}
			GLOBAL.bTouch = false;

			AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_MINI);
			AdsMgr.Inst.onGetReward += GetReward;
		}

		public void GetReward()
		{
			if (!bGet) {
				return;
			}
			// With 5 jewels this makes 30, and bGet stops a second event from turning that into
			// 180.
			GLOBAL.miniJewel *= 6;
			tJewel.text = GLOBAL.miniJewel.ToString ();

			// Hides the first button and shows the second in its place.
			gBtns [0].SetActive (false);
			gBtns [1].SetActive (true);

			bGet = false;

		}
	}
}
