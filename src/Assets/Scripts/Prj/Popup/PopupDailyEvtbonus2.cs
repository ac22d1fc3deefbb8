/*
 * Second daily event bonus popup. It works like the first but keeps its own counter,
 * GLOBAL.iEvtRewardDay2, while sharing bDailyRewardShow and SaveDaily with the other daily popups.
 * Closing pays jewels for the current day, advances that counter, saves, plays the jewel sound and
 * hides the popup.
 */
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;
using Prj.UI;

namespace Prj.Popup
{

    public class PopupDailyEvtbonus2 : BasePopup
    {
        public DailyObj[] gObj;
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            for (int i = 0; i < gObj.Length; ++i)
            {
                gObj[i].Init();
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
            // The bTouch check makes the reward pay out once, even if the close button is tapped
            // several times before the hide finishes.
            if (!bTouch)
            {
                return;
            }
            bTouch = false;

            // The payout rule matches the first event popup. Day 14 pays 300, and any other day
            // pays (day + 1) × 10, so day 2 gives 30. Days above 14 keep growing linearly.
            if (GLOBAL.iEvtRewardDay2 == 14)
            {
                GLOBAL.iJewel += 300;
            }
            else
            {
                GLOBAL.iJewel += (GLOBAL.iEvtRewardDay2 + 1) * 10;
            }
            GLOBAL.iEvtRewardDay2++;
            // This flag is shared with the other daily popups, so claiming here also clears the
            // pending-reward state they read.
            GLOBAL.bDailyRewardShow = false;
            DataMgr.Inst.SaveDaily();
            UiMgr.Inst.SetJewel();
            ELNOVO.Manager.SoundMgr.Inst.PlaySFX(SOUND.SFX_JEWEL);
            PopupMgr.Inst.HidePopup(false);
        }
    }
}
