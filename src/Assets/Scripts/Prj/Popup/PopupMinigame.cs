/*
 * Lets the player close the picker or start one of four mini-games. Starting records the chosen
 * index in GLOBAL.iSelectMiniType and halts this object's coroutines and every MEC coroutine. It
 * then clears the energy and money flags, switches to the mini-game music and loads the scene that
 * matches the index.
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
	public class PopupMinigame : BasePopup 
	{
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

		public void TouchStartGame(int _iIdx)
		{
			Debug.Log ("TouchStartGame : "+_iIdx);

			GLOBAL.iSelectMiniType = _iIdx;

			this.StopAllCoroutines ();

			// Cleared here; PopupMiniTuto's close sets it back to true.
			GLOBAL.bMiniStart = false;

			SoundMgr.Inst.PlayBGM (SOUND.BGM_GAME_MINI, true);

			// Kills all MEC coroutines, not just this popup's, and the energy and money flags are
			// reset alongside.
			MEC.Timing.KillCoroutines ();
			GLOBAL.bEnergyStart = false;
			GLOBAL.bMoneyStart = false;
			// Indices 0 to 3 load MINI1 to MINI4. Any other index changes no scene, though the
			// state above has already been reset.
			switch (_iIdx) {
			case 0:
				SceneMgr.Inst.ChangeScene (DEFINE.SCENE.MINI1);
				break;
			case 1:
				SceneMgr.Inst.ChangeScene (DEFINE.SCENE.MINI2);
				break;
			case 2:
				SceneMgr.Inst.ChangeScene (DEFINE.SCENE.MINI3);
				break;
			case 3:
				SceneMgr.Inst.ChangeScene (DEFINE.SCENE.MINI4);
				break;
			}
		}

	}
}
