/*
 * Marks one day slot of a daily reward list as current, upcoming or past. It compares iDay with
 * GLOBAL.iRewardDay, or with GLOBAL.iEvtRewardDay when bEvt is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace Prj.Popup {
    public class DailyObj : MonoBehaviour {
        public int iDay;
        public GameObject[] gDay;
        public bool bEvt;

        /// <summary>
        /// Only turns one state object on; the other two stay as they were.
        /// </summary>
        public void Init() {
            if( bEvt ) {
                if( GLOBAL.iEvtRewardDay == iDay ) {
                    gDay[1].SetActive( true ); // 진행중
                } else if( GLOBAL.iEvtRewardDay < iDay ) {
                    gDay[2].SetActive( true ); // 기본
                } else {
                    gDay[0].SetActive( true ); // 마지막 보상일수
                }
            } else {
                if( GLOBAL.iRewardDay == iDay ) {
                    gDay[1].SetActive( true ); // 진행중
                } else if( GLOBAL.iRewardDay < iDay ) {
                    gDay[2].SetActive( true ); // 기본
                } else {
                    gDay[0].SetActive( true ); // 마지막 보상일수
                }
            }
        }
    }
}
