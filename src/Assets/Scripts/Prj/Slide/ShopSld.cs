/*
 * Shop slide. SetDisplay clears the MENU_SHOP upgrade flag, asks each SldObjectShop to refresh,
 * and shows both badges only if a slot set the flag back. Unlike the other slides, it starts no
 * tutorial step. Showing runs SetDisplay, sets the scrollbar back to 1 and forces a canvas update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class ShopSld : BaseSlide
    {
        public SldObjectShop[] SldObjList;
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
            // Cleared before the loop because slots can only raise it; otherwise a stale true
            // would keep the badges on.
            ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_SHOP] = false;
            for (int i = 0; i < SldObjList.Length; i++)
            {
                SldObjList[i].SetUpgrade();
            }
            if (ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_SHOP])
            {
                gUpIcon.SetActive(true);
                gUpIconSelected.SetActive(true);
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
            // Redraws every slot and both badges in one pass.
            SetDisplay();
        }
    }
}
