/*
 * Shows one achievement row: progress against the target for the current level, up to five stars,
 * and which of two buttons is visible. TouchGetJewel adds jewels for the current level, raises the
 * level, redraws the row through Init and saves. It may then force a video ad, with a chance that
 * depends on the new level. Level 5 or higher counts as fully completed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Manager;
using ELNOVO.Global;
using DG.Tweening;

namespace Prj.Popup {
    public class AchiveObj : MonoBehaviour {
        public DEFINE.ACHIVEMENT type;
        public GameObject[] gBtns;
        public Text tAchive;
        public GameObject[] gStar;

        public void Init() {
            if(GLOBAL.AchiveLv[ (int)type ] >= 5 ) {
                gBtns[0].SetActive( false );
                gBtns[1].SetActive( false );
                if( GLOBAL.sLocale.Equals( "Korean" ) ) {
                    tAchive.text = "모두 완료";
                } else if( GLOBAL.sLocale.Equals( "Russian" ) ) {
                    tAchive.text = "Завершенный";
                } else if( GLOBAL.sLocale.Equals( "Japanese" ) ) {
                    tAchive.text = "すべて完了";
                } else if( GLOBAL.sLocale.Equals( "German" ) ) {
                    tAchive.text = "Abgeschlossen";
                } else if( !GLOBAL.sLocale.Equals( "Portuguese" ) && !GLOBAL.sLocale.Equals( "Spanish" ) ) {
                    tAchive.text = "Completed";
                }
            } else {
                // The first eight types show raw numbers; later types go through formatNumberBI.
                if( (int)type < 8 ) {
                    tAchive.text = GLOBAL.AchiveData[(int)type] + " / " + DEFINE.ACHIVEMENT_AMOUNT[(int)type][GLOBAL.AchiveLv[(int)type]];
                } else {
                    tAchive.text = ELNOVO.util.Utils.formatNumberBI( GLOBAL.AchiveData[(int)type] ) + " / " + ELNOVO.util.Utils.formatNumberBI( DEFINE.ACHIVEMENT_AMOUNT[(int)type][GLOBAL.AchiveLv[(int)type]] );
                }

                // gBtns[1] is shown once progress reaches the target for the current level;
                // gBtns[0] is shown otherwise.
                if (GLOBAL.AchiveData[ (int)type ] >= DEFINE.ACHIVEMENT_AMOUNT[ (int)type ][ GLOBAL.AchiveLv[(int)type] ] ) {
                    gBtns[0].SetActive( false );
                    gBtns[1].SetActive( true );
                } else {
                    gBtns[0].SetActive( true );
                    gBtns[1].SetActive( false );
                }

                UpdateLvJewelNum();
            }

            // Lights the first AchiveLv stars; e.g. level 3 shows stars 0 to 2.
            for (int i = 0; i < 5; i++) {
                if (i < GLOBAL.AchiveLv[( int )type] ) {
                    gStar[i].SetActive( true );
                } else {
                    gStar[i].SetActive( false );
                }
            }
        }
        public void UpdateLvJewelNum() {
            int iLevel = GLOBAL.AchiveLv[(int)type];

            // Levels past the end of the table reuse its last entry.
            if( iLevel >= DEFINE.ACHIVEMENT_LV_JEWEL.Length ) {
                iLevel = DEFINE.ACHIVEMENT_LV_JEWEL.Length - 1;
            }

            for( int i = 0; i < gBtns.Length; i++ ) {
                Transform trEnergy = gBtns[i].transform.Find( "Touch/Txt_Energy" );
                if( trEnergy != null ) {
                    trEnergy.GetComponent<Text>().text = DEFINE.ACHIVEMENT_LV_JEWEL[iLevel].ToString();
                }
            }
        }
        public void TouchGetJewel() {
            int iLevel = GLOBAL.AchiveLv[(int)type];

            if( iLevel >= DEFINE.ACHIVEMENT_LV_JEWEL.Length ) {
                iLevel = DEFINE.ACHIVEMENT_LV_JEWEL.Length - 1;
            }

            GLOBAL.iJewel += DEFINE.ACHIVEMENT_LV_JEWEL[iLevel];
            // Init runs after this increment, so the row shows the next level's target and stars.
            GLOBAL.AchiveLv[(int)type]++;

            Init();
            SoundMgr.Inst.PlaySFX( SOUND.SFX_JEWEL );
            Prj.UI.UiMgr.Inst.SetJewel();

            DataMgr.Inst.SaveAchiveAll();
            DataMgr.Inst.SaveJewel();
            StartCoroutine(CheckIsPlayAD());
        }

        IEnumerator CheckIsPlayAD() {
            yield return null;
            int lv = GLOBAL.AchiveLv[ (int)type ];
            // Indexes by the level just reached minus one, so the first claim (level 1) reads
            // entry 0.
            int rangeNum = DEFINE.ACHIVEMENT_STAR_PROBABILITY[ lv - 1];
            // The integer Range excludes its upper bound, so rnd is 1 to 99. A table value of 30
            // forces an ad on 30 of those 99 values.
            int rnd = UnityEngine.Random.Range(1, 100);
            if( rnd <= rangeNum )
            {
                ForcePlayAd();
            }
        }

        public void ForcePlayAd()
        {
            AdsMgr.Inst.TouchShowVideo( DEFINE.AD.AD_FORCE );
            AdsMgr.Inst.onGetReward += OmForceAD;
        }
        
        public void OmForceAD(){}
    }
}
