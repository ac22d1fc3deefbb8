/*
 * Turns EasyTouch touch, drag and swipe gestures into calls on a PvpMgr. Each call carries the raw
 * screen positions plus world-space values computed through screenCamera. Awake subscribes the
 * handlers and caches where the world origin falls on screen, and OnDestroy removes the same
 * handlers. Drag and swipe events are routed to one shared set of handlers, so PvpMgr receives
 * them the same way. Every handler drops input while GLOBAL.bPopupShow is set.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using ELNOVO.Global;

/**
 * 터치 한 후에 날아가는 힘을 계산하는 곳!!
 */


namespace Prj.Pvp
{
    public class PvpTouchMgr : MonoBehaviour
    {
        public PvpMgr _logic;
        public Camera screenCamera;

        private Vector3 _centerScreenPoint;

        void Awake()
        {
            addTouchEvents();

            // This is computed once, after the handlers are subscribed, and toWorldVector depends
            // on it. screenCamera must therefore be assigned before Awake runs, and later camera
            // moves are not reflected.
            _centerScreenPoint = screenCamera.WorldToScreenPoint(new Vector3(0, 0, 0));
        }


        void addTouchEvents()
        {
            EasyTouch.On_TouchStart += onTouchStart;

            EasyTouch.On_DragStart += onSwipeStart;
            EasyTouch.On_Drag += (onSwipeSustain);		//지속적
            EasyTouch.On_DragEnd += (onSwipeEnd);

            EasyTouch.On_SwipeStart += (onSwipeStart);
            EasyTouch.On_Swipe += (onSwipeSustain);
            EasyTouch.On_SwipeEnd += (onSwipeEnd);
        }

        void removeTouchEvents()
        {
            EasyTouch.On_TouchStart -= onTouchStart;

            EasyTouch.On_DragStart -= onSwipeStart;
            EasyTouch.On_Drag -= (onSwipeSustain);
            EasyTouch.On_DragEnd -= (onSwipeEnd);

            EasyTouch.On_SwipeStart -= (onSwipeStart);
            EasyTouch.On_Swipe -= (onSwipeSustain);
            EasyTouch.On_SwipeEnd -= (onSwipeEnd);
        }

        void OnDestroy()
        {
            // EasyTouch events are static, so without this the delegates would keep pointing at
            // this destroyed component.
            removeTouchEvents();
        }

        #region TouchEvent

        void onTouchStart(Gesture g)
        {
            if (g.pickedObject)
                Debug.Log(g.pickedObject.name);

            if (GLOBAL.bPopupShow)
                return;

            _logic.onTouchStart(g.position, toWorldPoint(g.position));
        }

        #region Swipe
        void onSwipeStart(Gesture g)
        {
            Debug.Log("onSwipeStart");

            if (GLOBAL.bPopupShow)
                return;

            // The swipe is measured from where the gesture began, not from the previous frame.
            // During a sustained swipe, v therefore keeps growing as the finger moves away from
            // startPosition.
            Vector3 _screenSwipe = new Vector3(
                g.position.x - g.startPosition.x,
                g.position.y - g.startPosition.y,
                0);

            Vector3 v = toWorldVector(_screenSwipe);
            // The world point passed here is the gesture's start position, not its current one.
            _logic.onSwipeStart(g.startPosition, g.position, v, toWorldPoint(g.startPosition));
        }
        void onSwipeSustain(Gesture g)
        {
            Debug.Log("onSwipeSustain");

            if (GLOBAL.bPopupShow)
                return;

            Vector3 _screenSwipe = new Vector3(
                g.position.x - g.startPosition.x,
                g.position.y - g.startPosition.y,
                0);

            Vector3 v = toWorldVector(_screenSwipe);
            _logic.onSwipeSustain(g.startPosition, g.position, v, toWorldPoint(g.startPosition));
        }

        void onSwipeEnd(Gesture g)
        {
            Debug.Log("onSwipeEnd");

            if (GLOBAL.bPopupShow)
                return;

            Vector3 _screenSwipe = new Vector3(
                g.position.x - g.startPosition.x,
                g.position.y - g.startPosition.y,
                0);

            Vector3 v = toWorldVector(_screenSwipe);
            _logic.onSwipeEnd(g.startPosition, g.position, v, toWorldPoint(g.startPosition));
        }

        #endregion

        #endregion

        #region Utils
        /// <summary>
        /// Adds the swipe to the cached screen position of the world origin and unprojects the
        /// result at the origin's depth. Because that cached point maps back to the origin, the
        /// returned point is the swipe expressed as a world-space offset from the origin. For
        /// example, a swipe of (100, 0) becomes the world point under the pixel 100 to the right of
        /// the origin's screen position.
        /// </summary>
        Vector3 toWorldVector(Vector3 _screenVector)
        {
            // screenStart + swipeVector = requiredDestination 
            // requiredDestination - screenStart = swipeVector
            // OK, all we need is swipe vector

            return screenCamera.ScreenToWorldPoint(_centerScreenPoint + _screenVector);
        }


        Vector3 toWorldPoint(Vector2 _screenPoint)
        {
            // A z of 10 places the point 10 world units in front of the camera, the distance
            // ScreenToWorldPoint needs to unproject a screen position.
            return screenCamera.ScreenToWorldPoint(new Vector3(_screenPoint.x, _screenPoint.y, 10));
        }
        #endregion
    }
}
