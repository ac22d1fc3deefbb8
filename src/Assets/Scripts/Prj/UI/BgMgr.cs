/*
 * Loads the background and vehicle prefabs chosen by index and moves them with the slide panel.
 * Awake loads the saved selections, and SlideMgr calls MoveUpBg and MoveDownBg when a panel opens
 * or closes.
 */
using ELNOVO.Global;
using UnityEngine;
using DG.Tweening;
using ELNOVO.util;
using Prj.Slide;

namespace Prj.UI
{
    public class BgMgr : MonoBehaviour {

        public static BgMgr Inst;
        private GameObject gBG;
        private GameObject gVehicles;

        void Awake()
        {
            Inst = this;
            SelectBg( GLOBAL.iSelectBG );
            SelectVehicles( GLOBAL.iSelectVehicle );
        }

        public void SelectBg(int _idx)
        {
            if( gBG != null )
            {
                DestroyObject( gBG );
                gBG = null;
            }
            gBG = Utils.LoadPrefab( gameObject, "BG/Background_" + Utils.formatNumber4( _idx ), new Vector3( 0.0f, 122.0f, 0.0f ) );
            // A background swapped while a panel is open is snapped to its raised pose so it
            // matches the rest of the scene.
            if( GLOBAL.bSlideShow )
                gBG.GetComponent<BgObject>().MoveUpBgNow();
            gBG.transform.localScale = new Vector3( 90.0f, 90.0f, 90.0f );
        }

        public void SelectVehicles(int _idx)
        {
            // An index of -1 means no vehicle; any previously loaded vehicle is then left in
            // place.
            if( _idx != -1 )
            {
                if( gVehicles != null )
                {
                    DestroyObject( gVehicles );
                    gVehicles = null;
                }
                // A vehicle loaded while a panel is open starts at y 370, the raised position
                // MoveUpBg tweens to; otherwise it starts at y 320.
                if( GLOBAL.bSlideShow )
                    gVehicles = Utils.LoadPrefab( gameObject, "Vehicles/Vehicles_" + Utils.formatNumber4( _idx ), new Vector3( 225.0f, 370.0f, 0.0f ) );
                else
                    gVehicles = Utils.LoadPrefab( gameObject, "Vehicles/Vehicles_" + Utils.formatNumber4( _idx ), new Vector3( 225.0f, 320.0f, 0.0f ) );
                gVehicles.transform.localScale = new Vector3( 90.0f, 90.0f, 90.0f );
            }
        }

        // 슬라이드 시작
        public void MoveUpBg()
        {
            Debug.Log( "MoveUpBg" );
            // Relies on gBG having been loaded, which Awake does; the vehicle is only moved when
            // one is selected and loaded.
            gBG.GetComponent<BgObject>().MoveUpBg();
            if( GLOBAL.iSelectVehicle != -1 && gVehicles != null )
                gVehicles.transform.DOLocalMoveY( 370.0f, DEFINE.SLIDE_IN_TIME, false );
        }

        // 슬라이드 끝
        public void MoveDownBg()
        {
            Debug.Log( "MoveDownBg" );
            gBG.GetComponent<BgObject>().MoveDownBg();
            if( GLOBAL.iSelectVehicle != -1 && gVehicles != null )
                gVehicles.transform.DOLocalMoveY( 500.0f, DEFINE.SLIDE_IN_TIME, false );
        }
    }
}
