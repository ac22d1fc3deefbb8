/*
 * One purchasable home background or vehicle, chosen by iType (0 home, 1 vehicle) and indexed by
 * iIdx into the DEFINE price and buff tables and the GLOBAL unlock arrays. TouchUpgrade either
 * selects an owned entry or buys it by deducting fMoney, unlocking and selecting it, recording
 * analytics and an achievement, saving and starting an ad. It then redraws the whole home slide
 * and restarts money and energy gain. SetData picks which of three buttons shows and raises the
 * MENU_HOME upgrade flag when a locked entry is affordable.
 */
using ELNOVO.Global;
using UnityEngine;
using UnityEngine.UI;
using Prj.UI;
using ELNOVO.Manager;

namespace Prj.Slide
{
    public class SldObjectHome : SldObject
    {
        public GameObject[] gBtn;
        public int iType;
        public int iIdx;
        public Text[] tPrice;

        public override void TouchUpgrade()
        {
            if (iType == 0)
            {
                // Already unlocked: the background switches to this entry and the selection is
                // saved, with money unchanged.
                if (ELNOVO.Global.GLOBAL.bHomeUnlock[iIdx])
                {
                    ELNOVO.Global.GLOBAL.iSelectBG = iIdx;
                    Prj.UI.BgMgr.Inst.SelectBg(iIdx);
                    Prj.UI.UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    DataMgr.Inst.SaveHome();
                    DataMgr.Inst.SaveMoney();
                }
                else
                {
                    SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.SFX_LEVELUP4);
                    // No affordability check happens here. SetData shows the buy button, gBtn[0],
                    // only when fMoney is at least the price.
                    ELNOVO.Global.GLOBAL.fMoney -= ELNOVO.Global.DEFINE.iHomeNeedPoint[iIdx];
                    ELNOVO.Global.GLOBAL.bHomeUnlock[iIdx] = true;
                    ELNOVO.Global.GLOBAL.iSelectBG = iIdx;
                    Prj.UI.BgMgr.Inst.SelectBg(iIdx);
                    Prj.UI.UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    ELNOVO.Platform.Analytics.Inst.onHomeLevelUp(iIdx);
                    ELNOVO.Global.GLOBAL.AchiveData[(int)ELNOVO.Global.DEFINE.ACHIVEMENT.HOME]++;
                    DataMgr.Inst.SaveAchive((int)ELNOVO.Global.DEFINE.ACHIVEMENT.HOME);
                    // Unlike the slides, this advances the tutorial only while bTuto is true and
                    // step index 10 is pending.
                    if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[10] && ELNOVO.Global.GLOBAL.bTuto)
                    {
                        Tuto.TutoMgr.Inst.NextTuto();
                        Tuto.TutoMgr.Inst.SetTuto();
                    }
                    DataMgr.Inst.SaveHome();
                    
                    Debug.Log("@@@@@@@  此处新添加强制调用广告");
                    ForcePlayAd();
                }
            }
            else
                if (iType == 1)
            {

                // Vehicles mirror the home branch, using the vehicle tables, SelectVehicles and
                // the VEHICLE achievement.
                if (ELNOVO.Global.GLOBAL.bVehicleUnlock[iIdx])
                {
                    ELNOVO.Global.GLOBAL.iSelectVehicle = iIdx;
                    Prj.UI.BgMgr.Inst.SelectVehicles(iIdx);
                    Prj.UI.UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    DataMgr.Inst.SaveHome();
                }
                else
                {
                    SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.SFX_LEVELUP4);
                    ELNOVO.Global.GLOBAL.fMoney -= ELNOVO.Global.DEFINE.iVehicleNeedPoint[iIdx];
                    ELNOVO.Global.GLOBAL.bVehicleUnlock[iIdx] = true;
                    ELNOVO.Global.GLOBAL.iSelectVehicle = iIdx;
                    Prj.UI.BgMgr.Inst.SelectVehicles(iIdx);
                    Prj.UI.UiMgr.Inst.SetMoney();
                    UiMgr.Inst.SetMusclePoint();
                    ELNOVO.Platform.Analytics.Inst.onVehiclesLevelUp(iIdx);
                    ELNOVO.Global.GLOBAL.AchiveData[(int)ELNOVO.Global.DEFINE.ACHIVEMENT.VEHICLE]++;
                    DataMgr.Inst.SaveAchive((int)ELNOVO.Global.DEFINE.ACHIVEMENT.VEHICLE);
                    DataMgr.Inst.SaveHome();
                    Debug.Log("@@@@@@@  此处新添加强制调用广告");
                    ForcePlayAd();
                }
            }
            // This runs for both branches and for any iType. The home slide is redrawn through
            // SlideMgr so its badges and other slots reflect the new money, then money and energy
            // gain are started again.
            SlideMgr.Inst.SlideList[(int)ELNOVO.Global.DEFINE.SLIDE.SLIDE_HOME].GetComponent<BaseSlide>().SetDisplay();
            Game.GameMgr.Inst.StartGetMoney();
            Game.GameMgr.Inst.StartGetEnergy();
            SoundMgr.Inst.PlaySFX(ELNOVO.Global.SOUND.SFX_LEVELUP4);
            // Redraws this slot last, after the global state above has changed.
            SetUpgrade();
        }

        /// <summary>
        /// Called only from the purchase paths in TouchUpgrade.
        /// </summary>
        public void ForcePlayAd()
        {
           
            AdsMgr.Inst.TouchShowVideo(ELNOVO.Global.DEFINE.AD.AD_FORCE);
            AdsMgr.Inst.onGetReward += OmForceAD;
        }

        public void OmForceAD()
        {

        }

        /// <summary>
        /// Only redraws; the buy or select state is worked out in SetData.
        /// </summary>
        public override void SetUpgrade()
        {
            
            SetData();
        }

        public override void SetData()
        {
            // All three buttons start visible and each branch hides the ones that do not apply.
            // Owned and selected leaves gBtn[1], owned but not selected leaves gBtn[2], locked but
            // affordable leaves gBtn[0], and locked and unaffordable leaves none.
            gBtn[0].SetActive(true); gBtn[1].SetActive(true); gBtn[2].SetActive(true);
            // An iType other than 0 or 1 leaves all three buttons visible and the labels
            // unchanged.
            if (iType == 0)
            {
                // Both price labels get the same formatted price from iHomeNeedPoint[iIdx].
                tEnergy.text = "+ " + ELNOVO.Global.DEFINE.iHomeBuffVar[iIdx] + " %";
                tPrice[0].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.DEFINE.iHomeNeedPoint[iIdx]);
                tPrice[1].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.DEFINE.iHomeNeedPoint[iIdx]);
                if (ELNOVO.Global.GLOBAL.bHomeUnlock[iIdx])
                {
                    if (ELNOVO.Global.GLOBAL.iSelectBG == iIdx)
                    {
                        gBtn[0].SetActive(false);
                        gBtn[2].SetActive(false);
                    }
                    else
                    {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                    }
                }
                else
                if (ELNOVO.Global.GLOBAL.fMoney >= ELNOVO.Global.DEFINE.iHomeNeedPoint[iIdx])
                {
                    // Raising the flag here is what lets HomeSld show its badge; this class never
                    // clears it.
                    ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_HOME] = true;
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
                else
                {
                    gBtn[0].SetActive(false);
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
            }
            else
                if (iType == 1)
            {
                tEnergy.text = "+ " + ELNOVO.Global.DEFINE.iVehicleBuffVar[iIdx] + " %";
                tPrice[0].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.DEFINE.iVehicleNeedPoint[iIdx]);
                tPrice[1].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.DEFINE.iVehicleNeedPoint[iIdx]);
                if (ELNOVO.Global.GLOBAL.bVehicleUnlock[iIdx])
                {
                    if (ELNOVO.Global.GLOBAL.iSelectVehicle == iIdx)
                    {
                        gBtn[0].SetActive(false);
                        gBtn[2].SetActive(false);
                    }
                    else
                    {
                        gBtn[0].SetActive(false);
                        gBtn[1].SetActive(false);
                    }
                }
                else
                if (ELNOVO.Global.GLOBAL.fMoney >= ELNOVO.Global.DEFINE.iVehicleNeedPoint[iIdx])
                {
                    // Vehicles also flag MENU_HOME, since both lists live on the home slide.
                    ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_HOME] = true;
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
                else
                {
                    gBtn[0].SetActive(false);
                    gBtn[1].SetActive(false);
                    gBtn[2].SetActive(false);
                }
            }
        }
    }
}
