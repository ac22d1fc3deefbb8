/*
 * Level-up entry for the single mental stat held in GLOBAL.MentalStat. SetUpgrade checks whether
 * fEnergy covers fLevelUpCost, toggles the buttons and raises MENU_MENTAL, then SetData writes the
 * level, stat, gain and cost. TouchUpgrade calls LevelUpMental, recomputes cost and gain with
 * SetNeedAmount, redraws, saves and may advance the tutorial.
 */
using ELNOVO.Global;
using Prj.Slide;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectMental : SldObject
    {
        /// <summary>
        /// bFirst marks the first SetUpgrade call; bLevelUp remembers whether the last check found
        /// the level-up affordable.
        /// </summary>
        private bool bLevelUp, bFirst = true;
        public GameObject gMaxBtn;

        public override void TouchUpgrade()
        {
            Game.LevelMgr.Inst.LevelUpMental();
            // Runs after LevelUpMental so it reads MentalStat as that call leaves it.
            SetNeedAmount();
            SetUpgrade();
            ELNOVO.Manager.DataMgr.Inst.SaveMental();
            ELNOVO.Manager.DataMgr.Inst.SaveEnergy();
            if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[3] && ELNOVO.Global.GLOBAL.bTuto)
            {
                Tuto.TutoMgr.Inst.NextTuto();
                Tuto.TutoMgr.Inst.SetTuto();
            }
        }

        void SetNeedAmount()
        {
            // On the first call only level 1 is handled, which seeds starting values without
            // touching stored values for higher levels. Later calls also grow the cost.
            if (!bFirst || ELNOVO.Global.GLOBAL.MentalStat.iLevel == 1)
            {
                if (ELNOVO.Global.GLOBAL.MentalStat.iLevel == 1)
                {
                    // Level 1 seeds cost 15, stat 1 and gain 1, and copies the stat into
                    // TouchEnergy.
                    ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost = 15;
                    ELNOVO.Global.GLOBAL.MentalStat.fCurStat = 1;
                    ELNOVO.Global.GLOBAL.TouchEnergy = ELNOVO.Global.GLOBAL.MentalStat.fCurStat;
                    ELNOVO.Global.GLOBAL.MentalStat.fPlusStat = 1;
                }
                else
                if (ELNOVO.Global.GLOBAL.MentalStat.iLevel >= ELNOVO.Global.DEFINE.MAX_LEVEL)
                {
                    gMaxBtn.SetActive(true);
                }
                else
                {
                    // The cost grows by 80% per level: 15 becomes 15 + 15 * 80 / 100 = 27.
                    ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost += ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost * 80 / 100;
                    if (ELNOVO.Global.GLOBAL.MentalStat.iLevel == 2)
                    {
                        ELNOVO.Global.GLOBAL.MentalStat.fPlusStat = 2;
                    }
                    else
                    {
                        // From level 3 on, the shown gain is 62% of the current stat; for example,
                        // a stat of 100 gives 62.
                        ELNOVO.Global.GLOBAL.MentalStat.fPlusStat = (ELNOVO.Global.GLOBAL.MentalStat.fCurStat * 62) / 100;
                    }
                }
            }
        }

        public override void SetUpgrade()
        {
            // The first call seeds the level-1 values, then the flag is dropped so later redraws
            // do not grow the cost again.
            if (bFirst)
            {
                SetNeedAmount();
                bFirst = false;
            }
            if (ELNOVO.Global.GLOBAL.MentalStat.iLevel >= ELNOVO.Global.DEFINE.MAX_LEVEL)
            {
                gMaxBtn.SetActive(true);
                gBtnAble.SetActive(false);
                bLevelUp = false;
            }
            else
            if (ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost <= ELNOVO.Global.GLOBAL.fEnergy)
            {
                gBtnAble.SetActive(true);
                bLevelUp = true;
                ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_MENTAL] = true;
                
            }
            else
            {
                gBtnAble.SetActive(false);
                bLevelUp = false;
            }
            SetData();
        }

        public override void SetData()
        {
            tLv.text = "lv. " + ELNOVO.Global.GLOBAL.MentalStat.iLevel;
            tEnergy.text = ELNOVO.util.Utils.formatNumberBI( ELNOVO.Global.GLOBAL.MentalStat.fCurStat);
            tBtnUp[0].text = "+" + ELNOVO.util.Utils.formatNumberBI( ELNOVO.Global.GLOBAL.MentalStat.fPlusStat);
            tBtnEnergy[0].text =  ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost);
            // The second label pair is written only when the level-up is affordable; otherwise it
            // keeps its previous text.
            if (bLevelUp)
            {
                tBtnUp[1].text = "+" + ELNOVO.util.Utils.formatNumberBI( ELNOVO.Global.GLOBAL.MentalStat.fPlusStat);
                tBtnEnergy[1].text = ELNOVO.util.Utils.formatNumberBI(ELNOVO.Global.GLOBAL.MentalStat.fLevelUpCost);
            }
        }
    }
}
