/*
 * Level-up entry for one muscle, selected by muscleType into GLOBAL.MuscleStat, with a forced
 * rewarded ad at set intervals. TouchUpgrade levels the muscle, recomputes cost and gain in
 * SetNeedAmount, redraws and saves. It then asks GetIsPlayForceAd whether the running level-up
 * count is at an ad point and applies a daily cap before calling ForcePlayAd. When the ad pays
 * out, GetReward adds the cost plus 5000 energy and calls TouchUpgrade again, so the ad path is
 * checked once more after that level-up.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Slide;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectMuscle : SldObject
    {

        /// <summary>
        /// Stays set until the first SetUpgrade call, so SetNeedAmount seeds only level-1 values on
        /// that call.
        /// </summary>
        private bool  bFirst = true;
        public DEFINE.MUSCLE_UP muscleType;
        public GameObject gMaxBtn;

        public override void TouchUpgrade()
        {
            Game.LevelMgr.Inst.LevelUpMuscle(muscleType, true);
            // Must follow LevelUpMuscle so SetNeedAmount reads the level that call leaves behind.
            SetNeedAmount();
            SetUpgrade();

            DataMgr.Inst.SaveMuscles();
            DataMgr.Inst.SaveEnergy();
            DataMgr.Inst.SaveWaitEnergy();
            DataMgr.Inst.SaveMuscleLevelUpTimes();
            if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[6] && ELNOVO.Global.GLOBAL.bTuto)
            {
                Tuto.TutoMgr.Inst.NextTuto();
            }

            if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel < ELNOVO.Global.DEFINE.MAX_LEVEL)
            { 
                // Below MAX_LEVEL, no ad runs unless the saved level-up count is at an ad point.
                bool isPlayForceAd = GetIsPlayForceAd();
                if (!isPlayForceAd)
                {
                    return;
                }
              
                System.DateTime lastTime = ELNOVO.Manager.DataMgr.Inst.GetLastMuscleLevelUpAdTime();
              
                   // More than 24 hours since the last ad starts a new count at 1. The window runs
                   // from the last ad time, not from a calendar day.
                   if ((System.DateTime.Now - lastTime).TotalHours > 24)
                {
                    ELNOVO.Manager.DataMgr.Inst.SaveDayMuscleLevelUpAdTimes(1);
                    ELNOVO.Manager.DataMgr.Inst.SaveLastMuscleLevelUpAdTime();
                    ForcePlayAd();
                }
                   else
                    {
                    // Within the window the count rises by one. The ad is skipped, and the count
                    // left unsaved, once it would pass DAY_MAX_AD_TIMES.
                    int dayTimes = ELNOVO.Manager.DataMgr.Inst.GetDayMuscleLevelUpAdTimes()+1;
                    if(dayTimes> ELNOVO.Global.DEFINE.DAY_MAX_AD_TIMES)
                    {
                        return;
                    }
                    ELNOVO.Manager.DataMgr.Inst.SaveDayMuscleLevelUpAdTimes(dayTimes);
                    ELNOVO.Manager.DataMgr.Inst.SaveLastMuscleLevelUpAdTime();
                    ForcePlayAd();
                }
            }
        }

          /// <summary>
          /// The first ad point is at 45 level-ups. After that they come every 20 up to 300 (65,
          /// 85, ... 285), every 15 from 301 to 500 (315, 330, ... 495) and every 10 beyond (510,
          /// 520, ...). Counts 300 and 500 fall in the earlier bands and are not ad points.
          /// </summary>
          public bool GetIsPlayForceAd()
        { 
            int totalTimes = ELNOVO.Manager.DataMgr.Inst.GetMuscleLevelUpTimes();
            if(totalTimes < 45)
            {
                return false;
            } else if(totalTimes == 45)
           { 
                return true;
            } else if (totalTimes > 45 && totalTimes <= 300)
            {
                if ((totalTimes - 45) % 20 == 0)
                {
                    return true;
                } else
                {
                    return false;
                }
            }else if (totalTimes > 300 && totalTimes <= 500)
            {
                if ((totalTimes - 300) % 15 == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else {

                if ((totalTimes - 500) % 10 == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        
        public void ForcePlayAd()
        {
            // Dropping any earlier handlers before subscribing means only GetReward reacts to this
            // ad's reward.
            AdsMgr.Inst.onGetReward = null;
            AdsMgr.Inst.TouchShowVideo(ELNOVO.Global.DEFINE.AD.AD_FORCELEVELUP);
            AdsMgr.Inst.onGetReward += GetReward;
        }

        public void GetReward()
        {
            Debug.Log("弹出升级提示");
            Prj.UI.UiMgr.Inst.ShowMuscleADLevelUpTips();
            // Adds the current level-up cost plus 5000 to fEnergy before TouchUpgrade levels the
            // muscle again.
            ELNOVO.Global.GLOBAL.fEnergy += ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost + (T_BigInteger)5000;
            TouchUpgrade();
        }


        public void SetNeedAmount()
        {
            // Skipped on the first call unless the muscle is at level 1, so the first redraw
            // leaves stored values for higher levels as they are. Level 1 seeds cost 60, stat 0
            // and gain 1.
            if (!bFirst || ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel == 1)
            {
                if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel == 1)
                {
                    ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost = 60;
                    ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fCurStat = 0;
                    ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fPlusStat = 1;
                }
                else
                    if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel >= ELNOVO.Global.DEFINE.MAX_LEVEL)
                {
                    gMaxBtn.SetActive(true);
                }
                else
                {
                    // The new cost is 2 × old + old × iMuscleCostVar[level] / 100, because += adds
                    // the old cost to itself plus the percentage. With an old cost of 60 and a
                    // table value of 50, that is 120 + 30 = 150.
                    ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost += ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost
                    + ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost * (T_BigInteger)ELNOVO.Global.DEFINE.iMuscleCostVar[ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel] / (T_BigInteger)100;
                    // The gain is the current stat times iMuscleEpcVar[level] / 100; for example,
                    // a stat of 200 with a table value of 10 gives 20.
                    ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fPlusStat = ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fCurStat * (T_BigInteger)ELNOVO.Global.DEFINE.iMuscleEpcVar[ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel] / (T_BigInteger)100;
                }
            }
        }

        public override void SetUpgrade()
        {
            if (bFirst)
            {
                SetNeedAmount();
                bFirst = false;
            }
            if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel >= ELNOVO.Global.DEFINE.MAX_LEVEL)
            {
                // bLevelUp lives in the shared MuscleStat entry, so SetData and any other reader
                // of that entry sees this result.
                ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].bLevelUp = false;
                gBtnAble.SetActive(false);
                gMaxBtn.SetActive(true);
            }
            else
            if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost <= ELNOVO.Global.GLOBAL.fEnergy)
            {
                ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].bLevelUp = true;
                gBtnAble.SetActive(true);
                ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_MUSCLE] = true;
            }
            else
            {
                ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].bLevelUp = false;
                gBtnAble.SetActive(false);
            }
            SetData();
        }

        public override void SetData()
        {
            // The shown level is one below the stored one, so stored level 1 reads "lv. 0".
            tLv.text = "lv. " + (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].iLevel - 1);
            tEnergy.text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fCurStat);
            tBtnUp[0].text = "+" + ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fPlusStat);
            tBtnEnergy[0].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost);
            // The second label pair updates only when the level-up is affordable.
            if (ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].bLevelUp)
            {
                tBtnUp[1].text = "+" + ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fPlusStat);
                tBtnEnergy[1].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost);
            }
        }
    }
}
