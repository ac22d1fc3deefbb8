/*
 * Rewarded-video popup that trades one of the remaining daily ads (GLOBAL.iAdTimes) for 30 jewels.
 * TouchReward checks bTouch and the remaining ad count, starts an AD_MONEY video and subscribes
 * GetReward. GetReward adds the jewels, uses up one ad, refreshes the jewel display, hides the
 * popup and raises jewelAdEndEvent with 30. OnShowPopup resets bGet, so each showing grants the
 * reward at most once.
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

    public class PopupADRmb : BasePopup
    {
        /// <summary>
        /// Set to true on each show and false after a grant, so repeated reward callbacks during
        /// one showing give nothing.
        /// </summary>
        bool bGet = true;
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            bGet = true;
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
            // The hide callback puts the popup back in this same parked, inactive state, so every
            // later showing starts from STARTPOS.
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
            PopupMgr.Inst.HidePopup(false);
        }

        public void TouchReward()
        {
            Debug.Log("TouchReward"+ GLOBAL.iAdTimes);
            if (!bTouch)
            {
                return;
            }
            // When the count is zero or below, the method returns without clearing bTouch, so the
            // button stays usable but does nothing.
            if(GLOBAL.iAdTimes <= 0)
            {
                return;
            }
            bTouch = false;
            AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_MONEY);          
            // The handler is added with += and the delegate is not cleared first, so handlers that
            // other popups already attached also run; bGet limits this popup to a single grant.
            AdsMgr.Inst.onGetReward += GetReward;
        }

        public void GetReward()
        {
            Debug.Log("GetReward : " + bGet);
            if (!bGet)
            {
                return;
            }
            Debug.Log("GLOBAL.iJewel : " + GLOBAL.iJewel);
            // For example, 100 jewels and 3 ads left become 130 jewels and 2 ads left.
            GLOBAL.iJewel += 30;
            GLOBAL.iAdTimes = GLOBAL.iAdTimes - 1;
            UiMgr.Inst.SetJewel();
            PopupMgr.Inst.HidePopup(false);
            bGet = false;

            UiMgr.Inst.jewelAdEndEvent.Invoke(30);
        }
    }
}
