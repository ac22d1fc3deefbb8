/*
 * Double-income popup that shows the remaining boost time as a countdown and two fill bars. On
 * show, and once a second while GLOBAL.tPlayDoubleIncome holds, it refreshes the time through
 * DataMgr.GetDoubleIncomeCheck and recomputes the button state and bars in GetBtnStatus. Watching
 * an AD_DOUBLEINCOME video calls DataMgr.SetDoubleIncome and restarts the polling if it is not
 * already running. The timerCoroutine field tracks the pending poll so GetReward never starts a
 * second chain.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;

namespace Prj.Popup
{
    public class PopupDoubleIncome : BasePopup
    {
        public Text txtOddTime;
        public Image imgStandard;
        public Image imgReal;
        public string timeString;
        public Image imgTouchBg;
        public Button btnTouch;
        /// <summary>
        /// Non-null while a one-second poll is pending, and null once a chain has ended.
        /// </summary>
        Coroutine timerCoroutine;

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            Debug.Log("@@@@@@@@@@@@ " + GLOBAL.lDoubleIncomeLeftTime);

            txtOddTime.text = Utils.formatTimeHMS((int)GLOBAL.lDoubleIncomeLeftTime);

            GetBtnStatus();

            // Polling starts here only when time remains; otherwise GetReward starts it after an
            // ad.
            if (GLOBAL.lDoubleIncomeLeftTime > 0)
            {
                timerCoroutine = StartCoroutine("CheckDoubleTimer");
            }
        }
        IEnumerator CheckDoubleTimer()
        {
            yield return new WaitForSeconds(1f);
            // Cleared after the wait. It stays null if the chain stops below, which lets a later
            // GetReward start polling again.
            timerCoroutine = null;

            DataMgr.Inst.GetDoubleIncomeCheck();
            txtOddTime.text = Utils.formatTimeHMS((int)GLOBAL.lDoubleIncomeLeftTime);

            GetBtnStatus();

            // Whether to continue depends on tPlayDoubleIncome, not on the remaining time read
            // above.
            if (GLOBAL.tPlayDoubleIncome)
            {
                timerCoroutine = StartCoroutine("CheckDoubleTimer");
            }
        }

        public void GetBtnStatus()
        {
            // The time is in seconds (it is formatted as H:M:S), so 72000 is 20 hours. Above that,
            // the ad button is disabled and its background hidden, so more time cannot be added.
            if(GLOBAL.lDoubleIncomeLeftTime > 72000)
            {
                imgTouchBg.enabled = false;
                btnTouch.interactable = false;
            }
            else
            {
                imgTouchBg.enabled = true;
                btnTouch.interactable = true;
            }

            // Fraction of a full 86400-second (24-hour) span.
            float fTemp = GLOBAL.lDoubleIncomeLeftTime / 86400f;

            // Finds the smallest step of i/6 that is at or above fTemp. For example, 30000 s gives
            // about 0.347, so i = 3 fills the standard bar to 0.5 and the real bar to 0.347. Above
            // 86400 s no step matches, and neither bar is tweened.
            for (int i=0;i<7;++i)
            {
                float fData = i / (float)6;

                if(fData >= fTemp)
                {
                    imgStandard.DOFillAmount(fData, 0.3f);
                    imgReal.DOFillAmount(fTemp, 0.3f);
                    
                    break;
                }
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
            // Clears bTouch without checking it first, unlike the other close handlers.
            bTouch = false;
            Prj.Slide.SlideMgr.Inst.SetDisplay();
            PopupMgr.Inst.HidePopup(false);
        }

        public void TouchADReward()
        {
            Debug.Log("TouchADReward");
            AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_DOUBLEINCOME);
            // The handler is added with += and the delegate is not cleared first, so every tap
            // adds another subscription.
            AdsMgr.Inst.onGetReward += GetReward;
        }

        public void GetReward()
        {
            Debug.Log("GetReward : " );             
            DataMgr.Inst.SetDoubleIncome();

            // Skipped when a poll is already pending, so the countdown keeps a single one-second
            // chain.
            if (timerCoroutine == null)
            {
                timerCoroutine = StartCoroutine("CheckDoubleTimer");
            }
            Prj.Slide.SlideMgr.Inst.SetDisplay();
        }
    }
}
