/*
 * Settings popup that toggles background music and sound effects and links out to store pages.
 * Each toggle flips a GLOBAL flag, plays the button sound, updates the on/off indicator and saves
 * the options through DataMgr.SaveOption. OnShowPopup syncs both indicators with the current
 * flags. Rate and more-games open URLs from URLs and report the access to Analytics.
 */
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;

namespace Prj.Popup
{

    public class PopupConfig : BasePopup
    {
        /// <summary>
        /// Index 1 is shown when the setting is on and index 0 when it is off; gSfx follows the
        /// same rule.
        /// </summary>
        public GameObject[] gBgm;
        public GameObject[] gSfx;

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            SetBgm();
            SetSfx();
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
            ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
            HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
            m_Trans.localPosition = STARTPOS;
            gameObject.SetActive(false);
        }

        public override void OnSetPopupButton()
        {
            base.OnSetPopupButton();
        }

        void OnShowCallBack()
        {

        }

        void OnHideCallBack()
        {
            m_Trans.localPosition = STARTPOS;
            gameObject.SetActive(false);
        }

        public void TouchClose()
        {
            Debug.Log("TouchClose");
            if (!bTouch)
            {
                return;
            }
            bTouch = false;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            PopupMgr.Inst.HidePopup(false);
        }

        public void TouchBgm()
        {
            Debug.Log("TouchBgm");
            GLOBAL.bBGM = !GLOBAL.bBGM;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            SetBgm();

            // The music is stopped only when it is switched off; switching it on does not start it
            // here.
            if (!GLOBAL.bBGM)
            {
                SoundMgr.Inst.StopBGM();
            }
            // Saved on every toggle, so the choice survives a restart without a separate save
            // step.
            DataMgr.Inst.SaveOption();
        }

        public void TouchSfx()
        {
            Debug.Log("TouchSfx");
            GLOBAL.bSFX = !GLOBAL.bSFX;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            SetSfx();
            DataMgr.Inst.SaveOption();
        }

        public void TouchRate()
        {
            Debug.Log("TouchRate");
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            // Opens URLs.RATE_AND first, then records that the rating page was accessed.
            Application.OpenURL(URLs.RATE_AND);
            ELNOVO.Platform.Analytics.Inst.onAppRatingAccessed();
        }

        public void TouchMoregame()
        {
            Debug.Log("TouchRate");
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            Application.OpenURL(URLs.MORE_GAME_AND);
            ELNOVO.Platform.Analytics.Inst.onMoregameAccessed();
        }

        /// <summary>
        /// Exactly one indicator is active. For example, bBGM true activates gBgm[1] and
        /// deactivates gBgm[0].
        /// </summary>
        void SetBgm()
        {
            gBgm[GLOBAL.bBGM ? 1 : 0].SetActive(true);
            gBgm[GLOBAL.bBGM ? 0 : 1].SetActive(false);
        }

        void SetSfx()
        {
            gSfx[GLOBAL.bSFX ? 1 : 0].SetActive(true);
            gSfx[GLOBAL.bSFX ? 0 : 1].SetActive(false);
        }
    }
}
