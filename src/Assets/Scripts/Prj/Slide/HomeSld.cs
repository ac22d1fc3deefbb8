/*
 * Home slide that switches between two item lists by iSelectView and turns the shared upgrade flag
 * into badge visibility. Showing or reloading runs SetDisplay. SetDisplay clears the MENU_HOME
 * entry of GLOBAL.bUpgrade and lets each visible SldObjectHome set it again when a purchase is
 * affordable. The badges and a tutorial step then follow that flag, and TouchSelect changes the
 * view and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class HomeSld : BaseSlide
    {
        public GameObject[] gView;
        public GameObject[] gHome;
        public GameObject[] gVehicle;
        public SldObjectHome[] SldHomeObjList;
        public SldObjectHome[] SldVehicleObjList;
        public ScrollRect[] sr;
        public int iSelectView;


        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            // Both lists are scrolled back to 1 and the canvases are forced to update, so the
            // layout reflects SetDisplay's changes at once.
            sr[0].verticalScrollbar.value = 1f;
            sr[1].verticalScrollbar.value = 1f;
            Canvas.ForceUpdateCanvases();
        }

        public override void EndShowSlide()
        {
            base.EndShowSlide();
        }

        public override void OnHideSlide(bool callback)
        {
            base.OnHideSlide(callback);
        }

        public override void OnHideSlideNow(bool callback)
        {
            base.OnHideSlideNow(callback);
        }

        public override void OnReload()
        {
            base.OnReload();
            SetDisplay();
        }

        public override void SetDisplay()
        {
            // The reset must come before the slot loop. Slots only ever set this flag to true, so
            // without it a stale true would keep the badge on.
            ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_HOME] = false;
            // Only the visible view's list is refreshed, so the badge reflects just that list. An
            // iSelectView other than 0 or 1 toggles nothing and leaves the badges hidden.
            if (iSelectView == 0)
            {
                gView[0].SetActive(true);
                gView[1].SetActive(false);
                gHome[0].SetActive(false);
                gHome[1].SetActive(true);
                gVehicle[0].SetActive(true);
                gVehicle[1].SetActive(false);
                for (int i = 0; i < SldHomeObjList.Length; i++)
                {
                    SldHomeObjList[i].SetUpgrade();
                }
            }
            else if (iSelectView == 1)
            {
                gView[0].SetActive(false);
                gView[1].SetActive(true);
                gHome[0].SetActive(true);
                gHome[1].SetActive(false);
                gVehicle[0].SetActive(false);
                gVehicle[1].SetActive(true);
                for (int i = 0; i < SldVehicleObjList.Length; i++)
                {
                    SldVehicleObjList[i].SetUpgrade();
                }
            }
            if (ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_HOME])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                // The tutorial is started only while it is unfinished, step index 9 is not done
                // and bTuto is false.
                if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[9] && !ELNOVO.Global.GLOBAL.bTuto)
                {
                    Tuto.TutoMgr.Inst.SetTuto();
                }
            }
            else
            {
                gUpIcon.SetActive(false);
                gUpIconSelected.SetActive(false);
            }
        }

        public void TouchLevelUp()
        {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }

        public void TouchSelect(int _idx)
        {
            iSelectView = _idx;
            SetDisplay();
        }
    }
}
