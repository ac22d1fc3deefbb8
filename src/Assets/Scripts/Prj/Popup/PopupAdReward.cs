/*
 * Confirms an ad reward and grants it when the player closes the popup. On show it hides both
 * reward views and then enables only the first. It fills the first Text with TouchEnergy × 300 × 3
 * / 2. TouchClose adds that energy to GLOBAL.fEnergy, refreshes the energy UI and slide display,
 * and hides the popup.
 */
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.UI;
using UnityEngine;
using Prj.Slide;
using ELNOVO.util;

namespace Prj.Popup
{

    public class PopupAdReward : BasePopup
    {
        /// <summary>
        /// Entry 1 is hidden on show and never enabled here; only gReward[0] and tReward[0] are
        /// used.
        /// </summary>
        public GameObject[] gReward;
        public Text[] tReward;

        int idx;
        T_BigInteger tempReward;
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            gReward[0].SetActive(false);
            gReward[1].SetActive(false);
            tempReward = new T_BigInteger();
            gReward[0].SetActive(true);
            // Uses the same formula as PopupAd, so the granted amount matches the one offered
            // there.
            tempReward = GLOBAL.TouchEnergy * 300 * 3 / 2;
            tReward[0].text = Utils.formatNumberBI(tempReward);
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

            // The grant runs only while bTouch is set, and clearing it stops a second tap from
            // adding energy again.
            if (!bTouch)
            {
                return;
            }
            bTouch = false;
            GLOBAL.fEnergy += tempReward;
            UiMgr.Inst.SetEnergy();
            // Refreshes the slide display after the energy changes, so it shows the new total.
            SlideMgr.Inst.SetDisplay();
            PopupMgr.Inst.HidePopup(false);
        }
    }
}
