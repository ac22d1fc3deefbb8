/*
 * Popup that offers an energy reward for watching an AD_BOX video. On show it computes the amount
 * and displays it. After the video, GetReward opens POPUP_AD_REWARD and hides this popup, at most
 * once per showing because of bGet.
 */
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;
using ELNOVO.util;

namespace Prj.Popup
{

    public class PopupAd : BasePopup
    {
        public Text tEnergyReward;
        T_BigInteger tempReward;

        bool bGet = true;

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            // Example: TouchEnergy 10 gives 10 × 300 = 3000, then × 3 = 9000, then / 2 = 4500,
            // which is 450 times the touch energy.
            tempReward = GLOBAL.TouchEnergy * 300 * 3 / 2;
            tEnergyReward.text = Utils.formatNumberBI(tempReward);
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

        /// <summary>
        /// Unlike TouchReward, closing does not check or clear bTouch.
        /// </summary>
        public void TouchClose()
        {
            PopupMgr.Inst.HidePopup(false);
        }

        public void TouchReward()
        {
            if (!bTouch)
            {
                return;
            }
            Debug.Log("TouchReward 2");
            bTouch = false;
            AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_BOX);
            AdsMgr.Inst.onGetReward += GetReward;
        }

        public void GetReward()
        {
            if (!bGet)
            {
                return;
            }
            // This popup only shows the amount. PopupAdReward computes the same value again itself
            // and grants it.
            PopupMgr.Inst.ShowPopup(POPUP.POPUP_AD_REWARD, false);
            PopupMgr.Inst.HidePopup(false);
            bGet = false;
        }
    }
}
