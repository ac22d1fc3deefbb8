/*
 * Runs a tap-to-destroy mini game. After the tutorial popup, the first touch starts a 30-second
 * countdown, and every later touch takes damage off the current tank, swapping its sprite at set
 * health values. Each destroyed tank adds one to GLOBAL.miniScore, and a new tank appears after a
 * short pause; during that pause GLOBAL.bMiniStart is false, so touches are ignored. When the
 * countdown reaches zero, the score becomes GLOBAL.miniJewel and the reward popup opens. Touches
 * only count while both GLOBAL.bMiniStart and bStart are true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Prj.Popup;
using ELNOVO.Manager;
using ELNOVO.Global;
using DG.Tweening;

namespace Prj.MiniGame {
    public class Mini02 : MonoBehaviour {
        public Image imgGauge;
        public Text tScore, tTime;
        public long lTime;

        public GameObject gHitEff;
        public GameObject[] gTank;

        /// <summary>
        /// Damage per tap, chosen from GLOBAL.iMusclePoint in Start. Each tank has 100 health, so
        /// it takes 100 / maxPoint taps.
        /// </summary>
        private int maxPoint;
        private int iHp;

        public GameObject[] gGuide;
        private int iTankIdx;

        private bool bStart;

        /// <summary>
        /// Frames left before the hit effect is hidden; each tap resets it to 4.
        /// </summary>
        private int iCheckFrame;
        private bool bEff;

        void Start() {
            bStart = false;
            bEff = false;

            imgGauge.fillAmount = 1.0f;
            maxPoint = 10;
            lTime = 30;
            iHp = 100;
            tTime.text = lTime.ToString();
            tScore.enabled = false;
            GLOBAL.miniScore = 0;

            iTankIdx = 0;

            // The first threshold passed wins. Over 800 gives 20 damage, so 5 taps per tank; 101
            // to 300 gives 2, so 50 taps; 100 or less gives 1.
            if( GLOBAL.iMusclePoint > 800 ) {
                maxPoint = 20;
            } else if( GLOBAL.iMusclePoint > 500 ) {
                maxPoint = 10; 
            } else if( GLOBAL.iMusclePoint > 300 ) {
                maxPoint = 5; 
            } else if( GLOBAL.iMusclePoint > 100 ) {
                maxPoint = 2; 
            } else {
                maxPoint = 1;
            }

            PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_TUTORIAL01, false );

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

            // Counts down once per frame, so the hit effect goes away on the fifth frame after the
            // last tap.
            iCheckFrame--;
            if( iCheckFrame < 0 ) {
                if( gHitEff.activeSelf ) {
                    gHitEff.SetActive( false );
                }
            }
        }

        void OnTouchStart( HedgehogTeam.EasyTouch.Gesture g ) {
            if( !GLOBAL.bMiniStart ) {
                return;
            }

            // The first touch only starts the round and the timer; it deals no damage.
            if( !bStart ) {
                bStart = true;

                gGuide[0].SetActive( false );
                tScore.enabled = true;

                iCheckFrame = 4;
                tScore.text = "0";
                StartCoroutine( "GameTimer" );
            } else {
                iCheckFrame = 4;

                if( !gHitEff.activeSelf ) {
                    gHitEff.SetActive( true );
                }

                iHp -= maxPoint;

                // Every possible maxPoint (1, 2, 5, 10, 20) divides 40 and 80, so health lands
                // exactly on 60 and 20. With 20 damage it goes 80, 60 (second sprite), 40, 20
                // (third sprite), 0.
                if( iHp == 60 ) {
                    gTank[0].SetActive( false );
                    gTank[1].SetActive( true );
                    gTank[1].transform.localScale = new Vector3( 1.1f, 1.1f, 1.1f );
                    iTankIdx = 1;
                } else if( iHp == 20 ) {
                    gTank[iTankIdx].SetActive( false );
                    gTank[2].SetActive( true );
                    gTank[2].transform.localScale = new Vector3( 1.1f, 1.1f, 1.1f );
                    iTankIdx = 2;
                } 

                if( iHp <= 0 ) {
                    iHp = 0;
                    SoundMgr.Inst.PlaySFX( SOUND.SFX_MINI2_2 );
                    // Blocks touches until NewTank sets the flag again 0.1 seconds later.
                    GLOBAL.bMiniStart = false;
                    GLOBAL.miniScore += 1;
                    gTank[iTankIdx].SetActive( false );
                    tScore.text = GLOBAL.miniScore.ToString();

                    StartCoroutine( "NewTank" );
                    // 다음 Tank 생성
                } else {
                    SoundMgr.Inst.PlaySFX( SOUND.SFX_MINI2 );
                    bEff = true;
                    gTank[iTankIdx].transform.DOPunchScale( new Vector3( 0.15f, 0.15f, 0.15f ), 0.05f, 10, 1.0f ).OnComplete( AniEnd );
                }

                imgGauge.fillAmount = ((float)iHp / 100.0f);
            }
        }

        void AniEnd() {
            bEff = false;
        }

        IEnumerator NewTank() {
            yield return new WaitForSeconds( 0.1f );

            iHp = 100;
            iTankIdx = 0;
            imgGauge.fillAmount = ((float)iHp / 100.0f);

            gTank[0].SetActive( true );
            gTank[0].transform.localScale = new Vector3( 1.1f, 1.1f, 1.1f );
            GLOBAL.bMiniStart = true;
            yield break;
        }

        /// <summary>
        /// Ticks once per second by restarting itself while time remains. It is started by name, so
        /// StopCoroutine("GameTimer") can stop it.
        /// </summary>
        IEnumerator GameTimer() {
            yield return new WaitForSeconds( 1.0f );

            lTime--;
            tTime.text = lTime.ToString();

            if( lTime > 0 ) {
                StartCoroutine( "GameTimer" );
            } else {
                // Fewer than 10 tanks pay 10 jewels, 10 to 19 pay 50, and 20 or more pay 100.
                if( GLOBAL.miniScore < 10 ) {
                    GLOBAL.miniJewel = 10;
                } else if( GLOBAL.miniScore < 20 ) {
                    GLOBAL.miniJewel = 50;
                } else {
                    GLOBAL.miniJewel = 100;
                }
                // Stops further taps before the reward popup appears one second later.
                GLOBAL.bMiniStart = false;
                gGuide[1].SetActive( true );

                if( gHitEff.activeSelf ) {
                    gHitEff.SetActive( false );
                }

                yield return new WaitForSeconds( 1.0f );
                PopupMgr.Inst.ShowPopup( DEFINE.POPUP.POPUP_MINI_REWARD, false );
            }
        }

        public void TouchClose() {
            SceneMgr.Inst.ChangeScene( DEFINE.SCENE.GAME );
        }
    }
}
