/*
 * Runs an archery mini game. The first drag or swipe starts a 10-second gauge and moves an aiming
 * cursor that jitters by a random amount tied to the mental stat level. Releasing the gesture, or
 * the gauge running out, fires once. Shoot moves the arrow to the cursor and plays its animation,
 * then places it at four times the cursor offset and scores by distance from the centre. Drags and
 * swipes share the same three handlers, and bShot makes every later gesture return at once.
 * GameTimer is a Unity coroutine, while Shoot runs through MEC's Timing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Prj.Popup;
using ELNOVO.Manager;
using ELNOVO.Global;
using DG.Tweening;
using MEC;
using ELNOVO.util;

namespace Prj.MiniGame {
    public class Mini04 : MonoBehaviour {
        public GameObject gCursor;
        public GameObject gArrow;
        public GameObject gArrowIn;
        public GameObject gBg;
        public GameObject gArchery;
        public GameObject gArcherys;
        public Camera screenCamera;

        public Text tScore;
        public Image iGuage;

        private int iSceneIdx;

        private bool bStart;
        private bool bShot;

        /// <summary>
        /// Seconds left, counted down from 10 in steps of 0.1.
        /// </summary>
        private float fTime;
        /// <summary>
        /// Upper bound of the random jitter; a higher mental level gives less jitter, e.g. level
        /// 150 gives 50.
        /// </summary>
        private float fFlicker;

        /// <summary>
        /// Screen position of the world origin. toWorldVector offsets from it, so a zero offset
        /// maps back to the origin at its own depth.
        /// </summary>
        private Vector3 _centerScreenPoint;

        void Start() {
            gArrow.SetActive( false );
            iSceneIdx = 0;
            bShot = false;
            tScore.enabled = false;
            iGuage.fillAmount = 1.0f;
            fFlicker = 200 - GLOBAL.MentalStat.iLevel;
            fTime = 10.0f;

            PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_TUTORIAL03, false );

            addTouchEvents();

            // Needs screenCamera assigned; toWorldVector depends on this value.
            _centerScreenPoint = screenCamera.WorldToScreenPoint( new Vector3( 0f, 0f, 0f ) );
        }

        void addTouchEvents() {
            HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart += onTouchStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_DragStart += onSwipeStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_Drag += onSwipeSustain;
            HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd += onSwipeEnd;

            // Swipes go to the same handlers as drags, so either gesture aims and shoots.
            HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart += onSwipeStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_Swipe += onSwipeSustain;
            HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd += onSwipeEnd;
        }

        //remove the events when the component does not more used
        void removeTouchEvents() {
            HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart -= onTouchStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_DragStart -= onSwipeStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_Drag -= onSwipeSustain;
            HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd -= onSwipeEnd;

            HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart -= onSwipeStart;
            HedgehogTeam.EasyTouch.EasyTouch.On_Swipe -= onSwipeSustain;
            HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd -= onSwipeEnd;
        }

        //-----------------------------------------
        void OnDestroy() {
            removeTouchEvents();
        }

        //-----------------------------------------
        void onTouchStart( HedgehogTeam.EasyTouch.Gesture g ) {
            if( g.pickedObject != null ) {
                Debug.Log( g.pickedObject.name );
            }
            if( GLOBAL.bPopupShow ) {
                return;
            }

            Vector2 pos = new Vector2( toWorldPoint( g.position ).x, toWorldPoint( g.position ).y );
        }

        //-----------------------------------------
        void onSwipeStart( HedgehogTeam.EasyTouch.Gesture g ) {
            Debug.Log( "onSwipeStart" );
            if( GLOBAL.bPopupShow || bShot ) {
                return;
            }

            // The first aiming gesture, not a plain touch, starts the countdown.
            if( !bStart ) {
                bStart = true;
                gCursor.SetActive( true );
                StartCoroutine( "GameTimer" );
            }

            Vector3 temp = toWorldVector( new Vector3( g.position.x - g.startPosition.x, g.position.y - g.startPosition.y, 0 ) );
        }

        //-----------------------------------------
        void onSwipeSustain( HedgehogTeam.EasyTouch.Gesture g ) {
            Debug.Log( "onSwipeSustain" );
            if( GLOBAL.bPopupShow || bShot ) {
                return;
            }

            // The same random value is added to both x and y, so the jitter always pushes the
            // cursor along one diagonal.
            float temp1 = Utils.RandomRange( 0.0f, fFlicker );

            // The drag offset plus jitter is scaled by 100 before conversion, so small finger
            // movements move the cursor far.
            Vector3 temp = toWorldVector( new Vector3( (g.position.x - g.startPosition.x + temp1) * 100.0f, (g.position.y - g.startPosition.y + temp1) * 100.0f, 0 ) );
            gCursor.transform.localPosition = temp;
        }

        //-----------------------------------------
        void onSwipeEnd( HedgehogTeam.EasyTouch.Gesture g ) {
            Debug.Log( "onSwipeEnd" );
            if( GLOBAL.bPopupShow || bShot ) {
                return;
            }

            Vector3 realWordPos = toWorldVector( new Vector3( g.position.x - g.startPosition.x, g.position.y - g.startPosition.y, 0 ) );

            // Set before Shoot starts so further drag events return at once.
            bShot = true;
            Timing.RunCoroutine( Shoot() );
        }

        IEnumerator<float> Shoot() {
            // Stops the name-started GameTimer so the gauge freezes at the moment of the shot.
            StopCoroutine( "GameTimer" );

            SoundMgr.Inst.PlaySFX( SOUND.SFX_LEVELUP1 );
            bShot = true;
            gArrow.SetActive( true );
            gArrowIn.transform.localScale = new Vector3( 0.25f, 0.25f, 0.25f );

            gArrow.transform.localPosition = new Vector3( gCursor.transform.localPosition.x, gCursor.transform.localPosition.y, gCursor.transform.localPosition.z);
            gArrow.GetComponent<Animator>().Play( "Ani_Archery" );

            yield return Timing.WaitForSeconds( 0.5f );

            tScore.enabled = true;
            gArcherys.SetActive( false );
            gArchery.SetActive( true );
            gArrowIn.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );

            // The arrow lands at four times the cursor offset, so the scoring distance is four
            // times the aiming distance.
            gArrow.transform.localPosition = new Vector3( gCursor.transform.localPosition.x * 4f, gCursor.transform.localPosition.y * 4f, gCursor.transform.localPosition.z * 4f );
            // Each 25 units from the centre costs one point. An arrow 60 units away scores 10 - 2
            // = 8 and earns 80 jewels; 275 units or more scores 0.
            int tempScore = 10 - (int)(Mathf.Sqrt( Mathf.Pow( gArrow.transform.localPosition.x, 2f ) + Mathf.Pow( gArrow.transform.localPosition.y, 2f ) ) / 25f);

            if( tempScore < 0 ) {
                tempScore = 0;
            }
            GLOBAL.miniScore = tempScore;
            tScore.text = GLOBAL.miniScore.ToString();

            // A zero score still earns 10 jewels; otherwise jewels are ten times the score.
            if( tempScore == 0 ) {
                GLOBAL.miniJewel = 10;
            } else {
                GLOBAL.miniJewel = tempScore * 10;
            }

            gCursor.SetActive( false );
            yield return Timing.WaitForSeconds( 0.5f );

            PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_REWARD, false );
        }

        IEnumerator GameTimer() {
            yield return new WaitForSeconds( 0.1f );

            // At 0.1 seconds per tick, the gauge empties after about 100 ticks. It restarts itself
            // only while time remains and no shot has been made.
            fTime -= 0.1f;

            iGuage.fillAmount = fTime/10.0f ;

            if( fTime > 0 && !bShot ) {
                StartCoroutine( "GameTimer" );
            } else if( !bShot ) {
                bShot = true;
                Timing.RunCoroutine( Shoot() );
            }
        }

        //-----------------------------------------
        // works only if ScreenCamera exists
        Vector3 toWorldVector( Vector3 _screenVector ) {
            return screenCamera.ScreenToWorldPoint( _centerScreenPoint + _screenVector );
        }

        // works only if ScreenCamera exists
        Vector3 toWorldPoint( Vector2 _screenPoint ) {
            // Uses a fixed depth of 10 units in front of the camera.
            return screenCamera.ScreenToWorldPoint( new Vector3( _screenPoint.x, _screenPoint.y, 10.0f ) );
        }
    }
}
