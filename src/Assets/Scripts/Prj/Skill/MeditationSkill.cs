/*
 * Implements a timed skill: for a level-dependent duration it adds one touch's worth of energy to
 * GLOBAL.fEnergy every 0.1 s, then enters a cooldown. All state lives in GLOBAL.skills[(int)type].
 * Its fCooltime first counts down the active time and is then reloaded with the cooldown length.
 * bActive stays true through both phases, and bCooldown marks the second phase. InvokeSkill starts
 * the chain, SetState restores the locked, idle or running look from the saved globals, and
 * ResetSkill (reached through SkillMgr) cancels a cooldown.
 */
using UnityEngine;
using System.Collections;
using ELNOVO.Global;

using ELNOVO.util;
using Prj.Popup;
using Prj.Game;
using UnityEngine.UI;
using Prj.UI;

namespace Prj.Skill
{
    public class MeditationSkill : BaseSkill
    {
        public GameObject gSkillObj;
        public Text tTimer;

        T_BigInteger TouchEnergy = new T_BigInteger();

        public override void InvokeSkill()
        {
            // Advances the tutorial only while it is running and the meditation step is not yet
            // done. This happens even when the skill itself is then not activated.
            if (!GLOBAL.bTutoCompleted && 
                !GLOBAL.bTutoProcess[(int)DEFINE.TUTORIAL.MEDITATION] &&
                GLOBAL.bTuto)
            {
                Tuto.TutoMgr.Inst.NextTuto();
            }

            //몇테레이션이지?
            if (bUnlock && (!GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown))
            {
                GLOBAL.skills[(int)type].bActive = true;
                // The active duration comes from the level table. iLevel is used as 1-based here,
                // so it must be at least 1.
                GLOBAL.skills[(int)type].fCooltime = DEFINE.iSkillVal[(int)type][GLOBAL.skills[(int)type].iLevel - 1];

                this.tTime.enabled = true;
                gBgTimer.SetActive(true);
                
                gSkillObj.SetActive(true);
                imgGuageActive.fillAmount = 1;

                //업적
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.SKILL]++;  //스킬을 변경해본 횟수
                ELNOVO.Manager.DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.SKILL);

                StartCoroutine("StartSkill");

                
            }
        }

        public override void ResetSkill()
        {
            // Acts only during the cooldown phase, and a running StartSkill chain is not touched.
            // Clearing both flags makes the skill usable again at once.
            if (GLOBAL.skills[(int)type].bActive && GLOBAL.skills[(int)type].bCooldown)
            {
                StopCoroutine("StartCoolTime");

                gLock.SetActive(false);
                gCooltime.SetActive(true);

                imgGuageActive.fillAmount = 0;
                imgGuage.fillAmount = 0;

                this.tTime.enabled = false;
                gBgTimer.SetActive(false);
                bUnlock = true;

                GLOBAL.skills[(int)type].bActive = false;
                GLOBAL.skills[(int)type].bCooldown = false;
            }
        }

        public override void SetState()
        {
            // Level 0 means the skill is still locked. It unlocks at level 1 once the mental level
            // reaches the table threshold.
            if (GLOBAL.skills[(int)type].iLevel == 0)
            {
                if (GLOBAL.MentalStat.iLevel >= DEFINE.iSkillUnlockLevel[(int)type])
                {
                    GLOBAL.skills[(int)type].iLevel = 1;

                    imgGuage.fillAmount = 0; 
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);

                    this.tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;

                    GLOBAL.skills[(int)type].bActive = false;
                }
                else
                {
                    gLock.SetActive(true);
                    gCooltime.SetActive(false);

                    //-> 오픈 조건
                    bUnlock = false;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
            else
            {
                // SkillMgr.Start sets bFirst, so this branch runs once per load. It resumes
                // whichever phase the saved globals describe, continuing from the stored
                // fCooltime.
                if(bFirst)
                {
                    bFirst = false; 
                    bUnlock = true;

                    if (GLOBAL.skills[(int)type].bActive == true)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        if (GLOBAL.skills[(int)type].bCooldown == true)
                        {
                            // Stopping before starting prevents two chains from decrementing
                            // fCooltime at the same time.
                            StopCoroutine("StartCoolTime");
                            StartCoroutine("StartCoolTime");
                        }
                        else
                        {
                            gSkillObj.SetActive(true);
                            StopCoroutine("StartSkill");
                            StartCoroutine("StartSkill");
                        }
                    }
                    else
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        this.tTime.enabled = false;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }
                else
                {
                    // Later refreshes only redraw the idle state and leave any running phase
                    // alone.
                    bUnlock = true;

                    if (GLOBAL.skills[(int)type].bActive == false)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        this.tTime.enabled = false;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }
            }
        }



        /// <summary>
        /// Each tick re-reads GLOBAL.TouchEnergy, so upgrades made during the skill apply from the
        /// next tick on. The coroutine reschedules itself every 0.1 s until the time is used up.
        /// </summary>
        IEnumerator StartSkill()
        {
            yield return new WaitForSeconds(0.1f);
            
            if(GLOBAL.bFever)
            {
                // During fever the per-tick gain is 1.2 times the normal value (multiplied by 12,
                // then divided by 10).
                TouchEnergy = GLOBAL.TouchEnergy * 12 / 10;
            }
            else
            {
                TouchEnergy = GLOBAL.TouchEnergy;
            }

            GLOBAL.fEnergy += TouchEnergy;

            TouchMgr.Inst.TouchEff(TouchEnergy);

            //-> 시간이 끝났는지 확인

            GLOBAL.skills[(int)type].fCooltime -= 0.1f;

            // For example, with a 10 s duration and 4 s left, the active gauge is 0.4 full.
            imgGuageActive.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.iSkillVal[(int)type][GLOBAL.skills[(int)type].iLevel - 1];

            //-> Display UI 
            tTime.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);
            // The int cast truncates, so 9.95 s remaining is shown as 9.
            tTimer.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);

            
            //계산된 energy 로 머슬포인트 계산
            //->계산된 머슬 포인트로 머슬 포인트 Display
            UiMgr.Inst.SetMusclePoint();

            if (GLOBAL.skills[(int)type].fCooltime <= 0)
            {
                gSkillObj.SetActive(false);
                GLOBAL.skills[(int)type].bCooldown = true;
                imgGuage.fillAmount = 1;
                imgGuageActive.fillAmount = 0;

                // The same field now holds the cooldown, which StartCoolTime decrements by one
                // each second.
                GLOBAL.skills[(int)type].fCooltime = DEFINE.fSkillCoolTime[(int)type];
                StartCoroutine("StartCoolTime");
            }
            else
            {
                StartCoroutine("StartSkill");
            }
        }


        /// <summary>
        /// Ticks once per second. For example, with a 60 s cooldown and 45 s left, the fill is 45 /
        /// 60 = 0.75.
        /// </summary>
        IEnumerator StartCoolTime()
        {
            yield return new WaitForSeconds(1f);
            GLOBAL.skills[(int)type].fCooltime--;
            
            tTime.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);

            imgGuage.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.fSkillCoolTime[(int)type];

            if (GLOBAL.skills[(int)type].fCooltime <= 0)
            {
                // Clearing both flags returns the skill to idle, so InvokeSkill accepts it again.
                GLOBAL.skills[(int)type].bCooldown = false;
                GLOBAL.skills[(int)type].bActive = false;
                imgGuage.fillAmount = 1;
            }
            else
            {
                StartCoroutine("StartCoolTime");
            }

        }

        public override void CheckTimer()
        {
            Debug.Log("CheckTimer");

        }
        public override void SetCooldown()
        {
            Debug.Log("SetCooldown");

        }
    }
}
