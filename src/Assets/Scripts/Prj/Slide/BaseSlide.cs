/*
 * Base behaviour for a menu slide. Subclasses override the virtual hooks and call these base
 * versions first, so the shared GLOBAL flags stay in step with the slide. OnShowSlide sets
 * bSlideAni and bSlideShow, and EndShowSlide clears the animation flag and re-enables touch.
 * OnHideSlide blocks touch, and OnHideSlideNow deactivates the object and restores both flags.
 */
using UnityEngine;

namespace Prj.Slide
{
    public class BaseSlide : MonoBehaviour
    {
        public delegate void OnDelegateShowCallBack();

        /// <summary>
        /// Upgrade badges. Subclasses show both of them when their menu's bUpgrade entry is still
        /// true after a refresh.
        /// </summary>
        public GameObject gUpIcon;
        public GameObject gUpIconSelected;

        protected Transform m_Trans;

        public OnDelegateShowCallBack ShowDelegate;
        public OnDelegateShowCallBack HideDelegate;



        public ELNOVO.Global.DEFINE.SLIDE type;

        public virtual void OnSetPopupData()
        {
            return;
        }

        public virtual void OnSetPopupButton()
        {
            // m_Trans is cached only here, so it stays null until OnSetPopupButton has run.
            m_Trans = this.transform;
            return;
        }

        public virtual void OnShowSlide(bool callback, int iType = 0)
        {
            ELNOVO.Global.GLOBAL.bSlideAni = true;
            ELNOVO.Global.GLOBAL.bSlideShow = true;
        }

        public virtual void OnReload()
        {
        }

        public virtual void SetDisplay()
        {
        }

        public virtual void EndShowSlide()
        {
            ELNOVO.Global.GLOBAL.bSlideAni = false;
            ELNOVO.Global.GLOBAL.bTouch = true;
        }

        public virtual void OnHideSlide(bool callback)
        {
            ELNOVO.Global.GLOBAL.bTouch = false;
        }

        public virtual void OnHideSlideNow(bool callback)
        {
            gameObject.SetActive(false);
            ELNOVO.Global.GLOBAL.bSlideShow = false;
            ELNOVO.Global.GLOBAL.bTouch = true;
        }

        private void EndHideSlide()
        {
            gameObject.SetActive(false);
            ELNOVO.Global.GLOBAL.bSlideShow = false;
            ELNOVO.Global.GLOBAL.bTouch = true;
        }
    }
}
