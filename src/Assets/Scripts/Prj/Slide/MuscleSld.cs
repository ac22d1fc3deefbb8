/*
 * Muscle slide that redraws each SldObjectMuscle and derives the badge state from the MENU_MUSCLE
 * upgrade flag. SetDisplay clears that flag, and any slot whose level-up cost fits in fEnergy sets
 * it again. Showing and reloading both go through SetDisplay, and showing also resets the
 * scrollbar to 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class MuscleSld : BaseSlide
    {

        public SldObjectMuscle[] SldObjList;
        public ScrollRect sr;

        public override void OnShowSlide(bool callback, int iType = 0)
        {
            base.OnShowSlide(callback, iType);
            SetDisplay();
            sr.verticalScrollbar.value = 1f;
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
            // Must precede the loop, because slots only set the flag to true and never back to
            // false.
            ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_MUSCLE] = false;
            for (int i = 0; i < SldObjList.Length; i++)
            {
                SldObjList[i].SetUpgrade();
            }
            if (ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_MUSCLE])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
                // The tutorial starts only while it is unfinished, with step index 5 pending and
                // bTuto false.
                if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[5] && !ELNOVO.Global.GLOBAL.bTuto)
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

        /// <summary>
        /// Redraws after a level-up so the badge and every slot reflect the new energy.
        /// </summary>
        public void TouchLevelUp()
        {
            Debug.Log("TouchLevelUp");
            SetDisplay();
        }
    }
}
