/*
 * Runs a kick mini game. The sum of three muscle levels sets where the ball lands, how long it
 * flies and how high it jumps. The first touch after the tutorial shows the aiming guide, and the
 * second reads the arrow's rotation and kicks. GoNext adjusts the landing point and jump height by
 * that rotation, switches to the second scene and animates the ball; AniEnd then turns the ball's
 * final horizontal position into a distance score and jewels. Clearing GLOBAL.bMiniStart during
 * the kick and setting iSceneIdx to 1 mean only one kick happens.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Prj.Popup;
using ELNOVO.Manager;
using ELNOVO.Global;
using DG.Tweening;

namespace Prj.MiniGame {
    public class Mini03 : MonoBehaviour {
        public GameObject[] gScene;
        public GameObject gHitEff;

        public GameObject[] gGuide;
        public GameObject gBall1, gBall2, gArrow;
        public Text tScore;

        private int iSceneIdx;
        private float fAngle;
        private float fAniTime;
        private Vector2 ballPosition;

        private T_BigInteger maxPoint;

        private float fJumpPower;

        private bool bStart;

        private bool bKick;

        void Start() {
            iSceneIdx = 0;
            bKick = false;
            tScore.enabled = false;

            maxPoint = 0;
            // Sum of the hip, lower-leg and upper-leg levels; it only picks a tier below.
            maxPoint = GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.HIP].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.LEG_LOWER].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.LEG_UPPER].iLevel;

            // Higher tiers move the landing x further right and make the flight longer and higher.
            // For example, a sum of 250 falls in the over-200 tier: x 80, 2.4 seconds, jump power
            // 35.
            if (maxPoint > 500) {
                ballPosition = new Vector2(380.0f, -400.0f);
                fAniTime = 3.0f;
                fJumpPower = 50.0f;
            } else if (maxPoint > 400) {
                ballPosition = new Vector2(280.0f, -400.0f);
                fAniTime = 2.8f;
                fJumpPower = 45.0f;
            } else if (maxPoint > 300) {
                ballPosition = new Vector2(180.0f, -400.0f);
                fAniTime = 2.6f;
                fJumpPower = 40.0f;
            } else if (maxPoint > 200) {
                ballPosition = new Vector2(80.0f, -400.0f);
                fAniTime = 2.4f;
                fJumpPower = 35.0f;
            } else if (maxPoint > 100) {
                ballPosition = new Vector2(-20.0f, -400.0f);
                fAniTime = 2.2f;
                fJumpPower = 30.0f;
            } else if (maxPoint > 50) {
                ballPosition = new Vector2(-120.0f, -400.0f);
                fAniTime = 2.0f;
                fJumpPower = 25.0f;
            } else {
                ballPosition = new Vector2(-220.0f, -400.0f);
                fAniTime = 1.8f;
                fJumpPower = 20.0f;
            }

            PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_TUTORIAL02, false );

            addTouchEvents();
        }

        void addTouchEvents() {
            HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart += OnTouchStart;
        }

        void removeTouchEvents() {
            HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart -= OnTouchStart;
        }

        void OnDestroy() {
            removeTouchEvents();
        }

        void Update() {
            if( !GLOBAL.bMiniStart ) {
                return;
            }

            if( !bStart ) {
                return;
            }
        }

        void OnTouchStart( HedgehogTeam.EasyTouch.Gesture g ) {
            if( !GLOBAL.bMiniStart ) {
                return;
            }

            if( !bStart ) {
                bStart = true;

                gGuide[0].SetActive( false );
                gGuide[1].SetActive( true );
            } else {
                if( iSceneIdx == 0 ) {
                    SoundMgr.Inst.PlaySFX( SOUND.SFX_MINI3 );

                    iSceneIdx = 1;

                    // This is the z component of the rotation quaternion, not an angle in degrees.
                    // For a pure z rotation it is the sine of half the angle, so it lies between
                    // -1 and 1.
                    fAngle = gArrow.GetComponent<RectTransform>().rotation.z;
                    Debug.Log( "fAngle:" + fAngle );

                    gGuide[1].SetActive( false );

                    // Ignores touches until GoNext sets the flag again after 0.6 seconds of
                    // effects.
                    GLOBAL.bMiniStart = false;
                    gHitEff.SetActive( true );
                    DOTweenAnimation[] ani = gHitEff.GetComponentsInChildren<DOTweenAnimation>();
                    for( int i = 0; i < ani.Length; i++ ) {
                        ani[i].DOPlay();
                    }

                    StartCoroutine( "GoNext" );
                }
            }
        }

        IEnumerator GoNext() {
            yield return new WaitForSeconds( 0.1f );

            DOTweenAnimation[] ani2 = gBall1.GetComponentsInChildren<DOTweenAnimation>();
            for( int i = 0; i < ani2.Length; i++ ) {
                ani2[i].DOPlay();
            }

            yield return new WaitForSeconds( 0.5f );

            gScene[1].SetActive( true );
            gScene[0].SetActive( false );

            GLOBAL.bMiniStart = true;

            // Scaling x toward 0 moves a positive landing point left and a negative one right,
            // e.g. -220 * 0.6 = -132. Values in (0.4, 0.5] leave x and jump power unchanged. With
            // x 80 and power 35, a value of 0.75 gives x 56 and power 45.5.
            if (fAngle > 0.8f) {
                ballPosition.x = ballPosition.x * 0.6f;
                fJumpPower = fJumpPower * 1.4f;
            } else if (fAngle > 0.7f) {
                ballPosition.x = ballPosition.x * 0.7f;
                fJumpPower = fJumpPower * 1.3f;
            } else if (fAngle > 0.6f) {
                ballPosition.x = ballPosition.x * 0.8f;
                fJumpPower = fJumpPower * 1.2f;
            } else if (fAngle > 0.5f) {
                ballPosition.x = ballPosition.x * 0.9f;
                fJumpPower = fJumpPower * 1.1f;
            } else if (fAngle <= 0.4f) {
                if (fAngle > 0.3f) {
                    ballPosition.x = ballPosition.x * 0.9f;
                    fJumpPower = fJumpPower * 0.9f;
                } else if (fAngle > 0.2f) {
                    ballPosition.x = ballPosition.x * 0.8f;
                    fJumpPower = fJumpPower * 0.8f;
                } else {
                    ballPosition.x = ballPosition.x * 0.7f;
                    fJumpPower = fJumpPower * 0.7f;
                }
            }

            RectTransform redboal = gBall2.GetComponent<RectTransform>();
            // One jump to the adjusted anchored position over fAniTime seconds; AniEnd runs when
            // it lands.
            redboal.DOJumpAnchorPos( ballPosition, fJumpPower, 1, fAniTime, false ).OnComplete( AniEnd );
        }

        void AniEnd() {
            tScore.enabled = true;

            // The cast covers only the sum, then integer division by 10 drops the remainder. A
            // local x of 56 gives 436 / 10 = 43.
            GLOBAL.miniScore = (int)(gBall2.GetComponent<RectTransform>().localPosition.x + 380f)/10;
            tScore.text = GLOBAL.miniScore.ToString() + " m";

            // Over 60 earns 100 jewels, 36 to 60 earns 50, and anything lower earns 10, so 43
            // earns 50.
            if( GLOBAL.miniScore > 60 ) {
                GLOBAL.miniJewel = 100;
            } else if( GLOBAL.miniScore > 35 ) {
                GLOBAL.miniJewel = 50;
            } else  {
                GLOBAL.miniJewel = 10;
            }

            StartCoroutine( "ShowPopup" );
        }

        IEnumerator ShowPopup() {
            yield return new WaitForSeconds(0.8f);
            PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_REWARD, false );
        }
    }
}
