/*
 * Base behaviour for popups. Showing sets GLOBAL.bPopupShow, starts the popup small at a fixed
 * position and scales it up with a punch, turning GLOBAL.bTouch back on when the animation ends.
 * Hiding turns touch off, then clears bPopupShow, destroys the object and turns touch on again.
 */
using UnityEngine;
using DG.Tweening;
using ELNOVO.Global;

namespace Prj.Popup {
    public class BasePopup : MonoBehaviour {
        protected Transform m_Trans;

        public delegate void OnDelegateShowCallBack();

        public OnDelegateShowCallBack ShowDelegate;
        public OnDelegateShowCallBack HideDelegate;

        public DEFINE.POPUP type;

        private bool ShowCallBack = false;
        private bool HideCallBack = false;

        public virtual void OnSetPopupData() { }

        public virtual void OnSetPopupButton() {
            m_Trans = transform;
        }

        public virtual void OnShowPopup( bool callback ) {
            GLOBAL.bPopupShow = true;
            gameObject.transform.localPosition = DEFINE.POPUP_STARTPOS;
            gameObject.transform.localScale = new Vector3( DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN, DEFINE.POPUP_SCALE_MIN );

            // SetUpdate(true) makes the sequence ignore the time scale, so it still plays while
            // the game is paused.
            DOTween.Sequence().SetUpdate(true).Append(gameObject.transform.DOScale( DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_ANI_TIME ))
                                    .Append(gameObject.transform.DOPunchScale( new Vector3( DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE, DEFINE.POPUP_PUNCH_SCALE), DEFINE.POPUP_ANI_TIME2, 10, 1.0f )).OnComplete( EndShowPopup );
        }

        public virtual void EndShowPopup() {
            // Sets the final scale exactly once the punch tween has finished.
            gameObject.transform.localScale = new Vector3( DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX, DEFINE.POPUP_SCALE_MAX );
            GLOBAL.bTouch = true;
        }

        public virtual void OnHidePopup( bool callback ) {
            GLOBAL.bTouch = false;
            EndHidePopup();
        }

        public virtual void OnHidePopupNow( bool callback ) {
            GLOBAL.bPopupShow = false;
            DestroyObject( gameObject );
            GLOBAL.bTouch = true;
        }

        void EndHidePopup() {
            GLOBAL.bPopupShow = false;
            DestroyObject( gameObject );
            GLOBAL.bTouch = true;
        }

        public virtual void OnUpdatePopup() { }
    }
}
