/*
 * Opens, switches and closes the sliding bottom panels and keeps their tab highlights in step.
 * When a panel is already open (GLOBAL.bSlideShow), ShowSlide just swaps the active panel;
 * otherwise it raises the character, background and UI and tweens the panel rect in. HideSlide
 * reverses this, and only when its tween finishes does HideSlideEnd clear bSlideShow, notify the
 * panel and reset curIdx to NONE. ShowSlide reads bSlideShow but never sets it. The Touch handlers
 * ignore input while a popup is open and advance the tutorial when its step matches the opened
 * panel.
 */
using ELNOVO.Global;
using UnityEngine;
using DG.Tweening;
using Prj.Game;
using Prj.UI;
using Prj.Tuto;
using ELNOVO.Manager;

namespace Prj.Slide
{
    public class SlideMgr : MonoBehaviour {

        public static SlideMgr Inst;
        public GameObject[] gSlideList;
        public BaseSlide[] SlideList;
        public GameObject[] gSelected;
        public GameObject[] gNoneSelected;
        /// <summary>
        /// Index of the open panel into gSlideList and SlideList, NONE while closed.
        /// </summary>
        public DEFINE.SLIDE curIdx;
        public RectTransform rect;
        public GameObject gCloseBtn;

        public GameObject[] gUpAni;
        public GameObject[] gUpAniSelected;

        private float fMoveX;
        private int iMoveCnt;

        void Awake()
        {
            Init();
        }

        void Init()
        {
            Inst = this;

            curIdx = DEFINE.SLIDE.NONE;

            Debug.Log( "SlideMgr Init" );
        }

        public void ShowSlide(DEFINE.SLIDE slideIdx, bool callback = false)
        {
            if( GLOBAL.bSlideShow )
            {
                // Tapping the tab of the panel already open does nothing.
                if( curIdx == slideIdx )
                    return;

                gSlideList[ (int)curIdx ].SetActive( false );
                curIdx = slideIdx;
                gSlideList[ (int)curIdx ].SetActive( true );
                // The second argument is 1 for a switch between open panels and 0 for opening from
                // closed; ShowUpAni and ShowSideObj follow the same convention.
                SlideList[ (int)curIdx ].OnShowSlide( false, 1 );

                ShowUpAni( 1 );
                ShowSideObj( 1 );
                SetAni();
            }
            else
            {
                SoundMgr.Inst.PlaySFX( SOUND.SFX_SLIDE0 );

                CharacterMgr.Inst.MoveUp();
                BgMgr.Inst.MoveUpBg();

                UiMgr.Inst.MoveUp();

                curIdx = slideIdx;
                gSlideList[ (int)curIdx ].SetActive( true );
                SlideList[ (int)curIdx ].OnShowSlide( false, 0 );

                ShowUpAni( 0 );
                ShowSideObj( 0 );
                SetAni();
            }
        }

        void ShowUpAni(int iType)
        {
		}

        void ShowSideObj(int iType)
        {
            if (iType == 0)
            {
                // Opening starts the rect at SLIDE_STARTPOS and slides it to y -70 over
                // SLIDE_IN_TIME; a switch snaps it straight to SLIDE_ANI_ENDPOS without a tween.
                rect.localPosition = DEFINE.SLIDE_STARTPOS;
                rect.DOLocalMoveY(-70.0f, DEFINE.SLIDE_IN_TIME, false);

                gCloseBtn.SetActive(true);
            }

            else
                rect.localPosition = DEFINE.SLIDE_ANI_ENDPOS;
        }

        public void HideSlide(bool callback = false)
        {
            // Clears every tab highlight; gNoneSelected must be at least as long as gSelected.
            for (int i = 0; i < gSelected.Length; i++)
            {
                gSelected[i].SetActive(false);
                gNoneSelected[i].SetActive(true);
            }

            SoundMgr.Inst.PlaySFX( SOUND.SFX_SLIDE1 );

            CharacterMgr.Inst.MoveDown();
            BgMgr.Inst.MoveDownBg();

            UiMgr.Inst.MoveDown();

            // curIdx stays set until this tween completes, because HideSlideEnd still needs it to
            // reach the panel being closed.
            rect.DOLocalMoveY(-580.0f, DEFINE.SLIDE_IN_TIME, false).OnComplete(HideSlideEnd);

            gCloseBtn.SetActive(false);

            HideUpAni();
            HideSideObj();
        }

        void HideUpAni()
        {
        }

        void SetHideAni()
        {
            for (int i = 0; i < gUpAniSelected.Length; i++)
            {
                gUpAniSelected[i].SetActive(false);
                gUpAni[i].SetActive(false);
            }
        }

        void HideSideObj()
        {
        }

        void HideSlideEnd()
        {
            GLOBAL.bSlideShow = false;

            // The panel is told it is hiding before it is deactivated and before curIdx is reset,
            // since both lines index by curIdx.
            SlideList[ (int)curIdx ].OnHideSlide( false );

            gSlideList[ (int)curIdx ].SetActive( false );
            curIdx = DEFINE.SLIDE.NONE;
        }

        public void SetAni()
        {
			// Lights the tab whose index equals curIdx and dims the rest; nothing changes while
			// bSlideShow is false.
			if( GLOBAL.bSlideShow )
			{
				for(int i = 0; i < gSelected.Length; i++)
				{
					if((int)curIdx == i)
					{
						gSelected[i].SetActive(true);
						gNoneSelected[i].SetActive(false);
					}

					else
					{
						gSelected[i].SetActive(false);
						gNoneSelected[i].SetActive(true);
					}
				}
			}
        }

        public void SetDisplay()
        {
            // Redraws every panel, whereas SetCurDisplay redraws only the open one.
            for( int i = 0; i < SlideList.Length; i ++ )
                SlideList[ i ].SetDisplay();
        }

        public void SetCurDisplay()
        {
            if( GLOBAL.bSlideShow )
                SlideList[ (int)curIdx ].SetDisplay();
        }

        public void TouchClose()
        {
            if( GLOBAL.bPopupShow )
                return;

            HideSlide( );
            Debug.Log( "TouchClose" );
        }

        public void TouchMental()
        {
            if( GLOBAL.bPopupShow )
                return;
            
            ShowSlide( DEFINE.SLIDE.SLIDE_MENTAL );

            // The tutorial advances only when it is running, unfinished, this step is not yet done
            // and tutoIdx is exactly 2; NextTuto then SetTuto shows the following step. The other
            // handlers repeat this for steps 5, 7, 9 and 11.
            if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 2 ] && GLOBAL.bTuto && GLOBAL.tutoIdx == 2 )
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchMuscle()
        {
            if( GLOBAL.bPopupShow )
                return;

            ShowSlide( DEFINE.SLIDE.SLIDE_MUSCLE );

            if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 5 ] && GLOBAL.bTuto && GLOBAL.tutoIdx == 5 )
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchJob()
        {
            if( GLOBAL.bPopupShow )
                return;

            ShowSlide( DEFINE.SLIDE.SLIDE_JOB );

            if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 7 ] && GLOBAL.bTuto && GLOBAL.tutoIdx == 7 )
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchHome()
        {
            if( GLOBAL.bPopupShow )
                return;

            ShowSlide( DEFINE.SLIDE.SLIDE_HOME );

            if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 9 ] && GLOBAL.bTuto && GLOBAL.tutoIdx == 9 )
            {
                TutoMgr.Inst.NextTuto();
                TutoMgr.Inst.SetTuto();
            }
        }

        public void TouchShop()
        {
            if( GLOBAL.bPopupShow )
                return;

            ShowSlide( DEFINE.SLIDE.SLIDE_SHOP );

            // For step 11 only NextTuto runs, so no new tutorial prefab is loaded here.
            if( !GLOBAL.bTutoCompleted && !GLOBAL.bTutoProcess[ 11 ] && GLOBAL.bTuto && GLOBAL.tutoIdx == 11 )
            {
                TutoMgr.Inst.NextTuto();
            }
        }
    }
}
