/*
 * Moves the three background layers in gBg between a lowered and a raised pose: raising lifts
 * layers 0 and 1 by 0.5, squashes layer 1 to 0.75 height and lifts layer 2 from -2 to -0.5.
 * MoveUpBgNow reaches the same raised pose in 0.01 seconds.
 */
using ELNOVO.Global;
using UnityEngine;
using DG.Tweening;

namespace Prj.UI
{
    public class BgObject : MonoBehaviour {

        public GameObject[] gBg;

        // 슬라이드 시작
        public void MoveUpBg()
        {
            gBg[ 0 ].transform.DOLocalMoveY( 1.5f, DEFINE.SLIDE_IN_TIME, false );
            gBg[ 1 ].transform.DOLocalMoveY( 3.1f, DEFINE.SLIDE_IN_TIME, false );
            gBg[ 1 ].transform.DOScaleY( 0.75f, DEFINE.SLIDE_IN_TIME );

            gBg[ 2 ].transform.DOLocalMoveY( -0.5f, DEFINE.SLIDE_IN_TIME, false );
        }

        // 슬라이드 끝
        public void MoveDownBg()
        {
            gBg[ 0 ].transform.DOLocalMoveY( 1.0f, DEFINE.SLIDE_IN_TIME, false );
            gBg[ 1 ].transform.DOLocalMoveY( 2.6f, DEFINE.SLIDE_IN_TIME, false );
            gBg[ 1 ].transform.DOScaleY( 1.0f, DEFINE.SLIDE_IN_TIME );

            gBg[ 2 ].transform.DOLocalMoveY( -2.0f, DEFINE.SLIDE_IN_TIME, false );
        }

        public void MoveUpBgNow()
        {
            // A near-zero duration lets a freshly loaded background jump to the raised pose while
            // still going through a tween.
            gBg[ 0 ].transform.DOLocalMoveY( 1.5f, 0.01f, false );
            gBg[ 1 ].transform.DOLocalMoveY( 3.1f, 0.01f, false );
            gBg[ 1 ].transform.DOScaleY( 0.75f, 0.01f );

            gBg[ 2 ].transform.DOLocalMoveY( -0.5f, 0.01f, false );
        }
    }
}
