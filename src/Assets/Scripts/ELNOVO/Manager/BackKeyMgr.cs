/*
 * Handles the Escape (Android back) key every frame, but only once the current scene is GAME or
 * later in enum order. If a popup is showing, Escape hides it when it is the quit, config or
 * achievement popup, with a click sound. Other popup IDs are left open. If no popup is showing,
 * Escape opens the quit popup. A NullReferenceException from a missing manager is caught and
 * logged, so the frame continues.
 */
using UnityEngine;
using Prj.Popup;
using ELNOVO.Global;

namespace ELNOVO.Manager
{
    public class BackKeyMgr : MonoBehaviour
    {
        public static BackKeyMgr Inst;

        void Awake()
        {
            Inst = this;
        }

        void Update()
        {
            // Any scene ordered before GAME in DEFINE.SCENE skips back-key handling entirely.
            if (ELNOVO.Global.GLOBAL.CurrentSceneIdx < DEFINE.SCENE.GAME) return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (GLOBAL.bPopupShow)  // 팝업 떠있다면
                {
                    // This catch also covers SoundMgr.Inst being null, but the log message always
                    // blames PopupMgr.
                    try
                    {
                        switch (PopupMgr.Inst.curIdx)
                        {
                            case DEFINE.POPUP.POPUP_QUIT:
                                {
                                    // A press is dropped if bTouch was already cleared. It is
                                    // cleared here and not set again in this method, so repeated
                                    // presses cannot hide popups until something else re-enables
                                    // touch.
                                    if (!ELNOVO.Global.GLOBAL.bTouch) return;
                                    ELNOVO.Global.GLOBAL.bTouch = false;

                                    SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                                    PopupMgr.Inst.HidePopup();
                                }
                                break;

                            case DEFINE.POPUP.POPUP_CONFIG:
                                {
                                    if (!ELNOVO.Global.GLOBAL.bTouch) return;
                                    ELNOVO.Global.GLOBAL.bTouch = false;

                                    SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                                    PopupMgr.Inst.HidePopup();
                                }
                                break;

                            case DEFINE.POPUP.POPUP_ACHIVEMENT:
                                {
                                    if (!ELNOVO.Global.GLOBAL.bTouch) return;
                                    ELNOVO.Global.GLOBAL.bTouch = false;
                                    
                                    SoundMgr.Inst.PlaySFX(SOUND.SFX_BTN0);

                                    PopupMgr.Inst.HidePopup();
                                }
                                break;
                        }
                    }
                    catch (System.NullReferenceException e)
                    {
                        Debug.Log("PopupMgr not found : " + e);
                    }
                }
                else
                {
                    try
                    {
                        // With no popup showing, Escape opens the quit popup. A second press then
                        // hides it through the POPUP_QUIT case.
                        PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_QUIT);
                    }
                    catch (System.NullReferenceException e)
                    {
                        Debug.Log("PopupMgr not found : " + e);
                    }

                }
            }
        }
    }

}
