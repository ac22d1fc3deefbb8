/*
 * One job entry. SetData shows the job's earnings and point cost, and picks buttons by whether the
 * job is current, already unlocked, or affordable with iMusclePoint; only the last case raises
 * MENU_JOB. TouchUpgrade selects the job through LevelMgr and CharacterMgr, redraws every slot via
 * jobSld and saves.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectJob : SldObject
    {
        public ELNOVO.Global.DEFINE.JOB jobType;
        public GameObject[] gBtns;
        public Text tNeedPoint;
        public JobSld jobSld;

        public override void TouchUpgrade()
        {
            // Advances the tutorial only while it is running (bTuto true) and step index 8 is
            // pending.
            if (!ELNOVO.Global.GLOBAL.bTutoCompleted && !ELNOVO.Global.GLOBAL.bTutoProcess[8] && ELNOVO.Global.GLOBAL.bTuto)
            {
                Tuto.TutoMgr.Inst.NextTuto();
            }
            Game.LevelMgr.Inst.SelectJob(jobType);
            Game.CharacterMgr.Inst.SetJob();
            SetUpgrade();
            // Redraws all slots so the job that was current before loses its selected button.
            jobSld.SetSlot();
            ELNOVO.Manager.DataMgr.Inst.SaveJob();
        }

        public override void SetUpgrade()
        {
            SetData();
        }

        public override void SetData()
        {
            // The displayed value is this job's iJobEarnMoney times 60, cast to T_BigInteger
            // before formatting.
            tEnergy.text = ELNOVO.util.Utils.formatNumberBI((T_BigInteger)(ELNOVO.Global.DEFINE.iJobEarnMoney[(int)jobType] * 60));
            tNeedPoint.text = ELNOVO.Global.DEFINE.iJobNeedPoint[(int)jobType] + "";
            if (ELNOVO.Global.GLOBAL.MyJob == jobType)
            {
                gBtns[1].SetActive(true);
            }
            else if (ELNOVO.Global.GLOBAL.bJobUnlock[(int)jobType]) {
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
            }
            else
            if (ELNOVO.Global.DEFINE.iJobNeedPoint[(int)jobType] <= ELNOVO.Global.GLOBAL.iMusclePoint)
            {
                gBtns[0].SetActive(true);
                gBtns[1].SetActive(false);
                ELNOVO.Global.GLOBAL.bUpgrade[(int)ELNOVO.Global.DEFINE.MENU.MENU_JOB] = true;
            }
            else
            {
                gBtns[0].SetActive(false);
                gBtns[1].SetActive(false);
            }
        }
    }
}
