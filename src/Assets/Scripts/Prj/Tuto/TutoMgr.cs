/*
 * Runs the tutorial as groups of sub-steps: tutoIdx counts every step, tutoIdx1 is the group and
 * tutoIdx2 the sub-step within it. SetTuto loads the prefab for the current pair unless a popup is
 * open, and group 0 advances itself after two seconds; NextTuto records the step, moves the
 * counters on, removes the prefab and saves.
 */
using ELNOVO.Global;
using ELNOVO.Platform;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prj.UI;

namespace Prj.Tuto
{
    public class TutoMgr : MonoBehaviour {

        public static TutoMgr Inst;
        private GameObject gTuto;

		void Awake() 
        {
            Inst = this;

            // Once the tutorial is finished only this component is destroyed, after Inst has
            // already been set.
            if( GLOBAL.bTutoCompleted )
                DestroyObject( this );
            else
            {
                if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 0 ] )
                    SetTuto();
            }
		}

        public void SetTuto()
        {
            if( GLOBAL.bPopupShow )
            {
                return;
            }

            GLOBAL.bTuto = true;

            if( gTuto != null )
            {
                DestroyObject( gTuto );
                gTuto = null;
            }
            gTuto = ELNOVO.util.Utils.LoadPrefabTuto( gameObject, GLOBAL.tutoIdx1, GLOBAL.tutoIdx2 );
            if( GLOBAL.tutoIdx1 == 0 )
            {
                MEC.Timing.RunCoroutine( AutoNext() );
            }
        }

        IEnumerator<float> AutoNext()
        {
            yield return MEC.Timing.WaitForSeconds( 2.0f );

            // tutoIdx2 is read before advancing, so the next prefab is shown automatically only
            // when it is 0 at that moment.
            if( GLOBAL.tutoIdx2 == 0 )
            {
                NextTuto();
                SetTuto();
            }
            else
            {
                NextTuto();
            }
        }

        public void NextTuto()
        {
            Analytics.Inst.onTutoCompleted( GLOBAL.tutoIdx );

            GLOBAL.bTutoProcess[ GLOBAL.tutoIdx ] = true;
            GLOBAL.tutoIdx ++;

            GLOBAL.tutoIdx2 ++;

            // With TUTO_MAX_SUB[1] = 3, sub-step 3 becomes 4, which exceeds 3, so the group moves
            // to 2 and the sub-step restarts at 0; the tutorial completes once tutoIdx1 passes
            // TUTO_MAX.
            if( DEFINE.TUTO_MAX_SUB[ GLOBAL.tutoIdx1 ] < GLOBAL.tutoIdx2 )
            {
                GLOBAL.tutoIdx1 ++;
                GLOBAL.tutoIdx2 = 0;

                if( DEFINE.TUTO_MAX < GLOBAL.tutoIdx1 )
                {
                    GLOBAL.bTutoCompleted = true;
                }
            }

            GLOBAL.bTuto = false;

            if( gTuto != null )
            {
                DestroyObject( gTuto );
                gTuto = null;
            }

            ELNOVO.Manager.DataMgr.Inst.SaveTuto();
        }
    }
}
