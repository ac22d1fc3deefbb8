/*
 * Daily event bonus popup tied to GLOBAL.iEvtRewardDay. On show it initializes each DailyObj
 * entry. Closing grants jewels based on the current day, advances the day, clears
 * bDailyRewardShow, saves the daily data, refreshes the jewel display and hides the popup.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.UI;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;

namespace Prj.Popup
{

    public class PopupDailyEvtbonus : BasePopup
    {
        public DailyObj[] gObj;
        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            for (int i = 0; i < gObj.Length ; ++i)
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
            if (!bTouch)
            {
                return;
            }
            bTouch = false;

            // Day 14 pays 300; every other day pays (day + 1) × 10. For example, day 0 gives 10,
            // day 5 gives 60 and day 13 gives 140. The counter never wraps, so day 15 gives 160.
            if(GLOBAL.iEvtRewardDay == 14)
            {
                GLOBAL.iJewel += 300;
            }
            else
            {
                GLOBAL.iJewel += (GLOBAL.iEvtRewardDay+1) * 10;
            }
            // Advanced after the grant, so the amount uses the day that was just claimed.
            GLOBAL.iEvtRewardDay++;
            // Cleared before SaveDaily, so the saved state already records that today's reward was
            // taken.
            GLOBAL.bDailyRewardShow = false;
            DataMgr.Inst.SaveDaily();
            UiMgr.Inst.SetJewel();
            ELNOVO.Manager.SoundMgr.Inst.PlaySFX(SOUND.SFX_JEWEL);
            PopupMgr.Inst.HidePopup(false);
        }
    }
}
