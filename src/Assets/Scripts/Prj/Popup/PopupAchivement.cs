/*
 * Achievement popup with two tabs, each with its own viewport and list of AchiveObj. Every show
 * resets to tab 0 and initializes the first list. The second list is initialized on the first
 * TouchTab of each showing, because bInit is cleared on show. TouchTab toggles between the tabs,
 * switching viewports and swapping which tab button is visible.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;
namespace Prj.Popup
{

    public class PopupAchivement : BasePopup
    {
        public AchiveObj[] achiveList1;
        public AchiveObj[] achiveList2;
        public GameObject[] gViewport;
        /// <summary>
        /// Indexed by tab. The button of the active tab is hidden and the other tab's button is
        /// shown.
        /// </summary>
        public GameObject[] gBtns;
        /// <summary>
        /// Current tab, either 0 or 1.
        /// </summary>
        int type;
        /// <summary>
        /// Tracks whether achiveList2 has been initialized during this showing.
        /// </summary>
        bool bInit;

        public override void OnShowPopup(bool callback)
        {
            base.OnShowPopup(callback);
            type = 0;
            bInit = false;
            gViewport[0].SetActive(true);
            gViewport[1].SetActive(false);
            gBtns[0].SetActive(false);
            gBtns[1].SetActive(true);
            for (int i = 0; i < achiveList1.Length; ++i)
            {
                    achiveList1[i].Init();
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

        public void TouchTab()
        {
            // Lazy initialization: the second list's Init cost is paid only once the player opens
            // that tab.
            if(!bInit)
            {
                for (int i = 0; i < achiveList2.Length; ++i)
                {
                    achiveList2[i].Init();
                }
                bInit = true;
            }       

            if (type == 0)
            {
                type = 1;
                gViewport[0].SetActive(false);
                gViewport[1].SetActive(true);
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
            }
            else
            {
                type = 0;
                gViewport[0].SetActive(true);
                gViewport[1].SetActive(false);
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(true);
            }
        }

        public void TouchClose()
        {
            // bTouch comes from BasePopup; clearing it makes extra taps before the hide do
            // nothing.
            if (!bTouch)
            {
                return;
            }
            bTouch = false;
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
            PopupMgr.Inst.HidePopup(false);
        }

        /// <summary>
        /// Only logs and plays the button sound; it changes no state.
        /// </summary>
        public void TouchAchievement()
        {
            Debug.Log("TouchAchievement");
            SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);
        }
    }
}
