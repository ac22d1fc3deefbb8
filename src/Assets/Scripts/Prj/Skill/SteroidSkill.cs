/*
 * Implements an instant skill. InvokeSkill adds a level-scaled multiple of GLOBAL.TouchEnergy to
 * GLOBAL.fEnergy in one step, plays an effect animation and goes straight into cooldown. With no
 * active phase, bActive and bCooldown are set together and cleared together at the end of
 * StartCoolTime. SetState unlocks the skill at the mental level threshold with a popup, and
 * resumes a saved cooldown once per load through bFirst. ResetSkill, reached through SkillMgr,
 * cancels the cooldown.
 */
using UnityEngine;
using System.Collections;
using ELNOVO.Global;
using UnityEngine.UI;
using Prj.Popup;
using ELNOVO.util;
using ELNOVO.Manager;

namespace Prj.Skill
{
    public class SteroidSkill : BaseSkill
    {
        public GameObject gEff;

        public override void InvokeSkill()
        {
            //몇테레이션이지?
            if (bUnlock && (!GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown))
            {
                GLOBAL.skills[(int)type].bActive = true;

                // Here the level table is a multiplier rather than a duration. For example, a
                // value of 30 adds thirty touches' worth of energy at once.
                GLOBAL.fEnergy += GLOBAL.TouchEnergy * DEFINE.iSkillVal[(int)type][GLOBAL.skills[(int)type].iLevel - 1];

                // The cooldown length is fixed per skill and does not depend on level.
                GLOBAL.skills[(int)type].fCooltime = DEFINE.fSkillCoolTime[(int)type];
                GLOBAL.skills[(int)type].bCooldown = true;
                imgGuage.fillAmount = 1;
                
                tTime.enabled = true;
                gBgTimer.SetActive(true);
                
                StartCoroutine("StartCoolTime");

                //업적
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.SKILL]++;  //스킬을 변경해본 횟수
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.SKILL);

                gEff.SetActive(true);
                // Layer -1 with normalized time 0 restarts the clip from its beginning, even if it
                // is already playing.
                gEff.GetComponent<Animator>().Play("Ani_Food", -1, 0);

            }
        }

        public override void ResetSkill()
        {
            // Checking bActive alone is enough, because for this skill being active always means
            // cooling down.
            if (GLOBAL.skills[(int)type].bActive)
            {
                StopCoroutine("StartCoolTime");

                imgGuage.fillAmount = 0;
                gLock.SetActive(false);
                gCooltime.SetActive(true);
                tTime.enabled = false;
                gBgTimer.SetActive(false);
                bUnlock = true;

                GLOBAL.skills[(int)type].bActive = false;
                GLOBAL.skills[(int)type].bCooldown = false;
            }
        }

        public override void SetState()
        {
            if (GLOBAL.skills[(int)type].iLevel == 0)
            {
                // Crossing the threshold raises the level to 1 and shows the unlock popup once.
                // Later calls see level 1 and skip this branch.
                if (GLOBAL.MentalStat.iLevel >= DEFINE.iSkillUnlockLevel[(int)type])
                {
                    GLOBAL.skills[(int)type].iLevel = 1;

                    imgGuage.fillAmount = 0;
                    gLock.SetActive(false);
                    gCooltime.SetActive(true);

                    tTime.enabled = false;
                    gBgTimer.SetActive(false);
                    bUnlock = true;

                    GLOBAL.skills[(int)type].bActive = false;

                    PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_SKILLUNLOCK, false);
                }
                else
                {
                    gLock.SetActive(true);
                    gCooltime.SetActive(false);
                    
                    bUnlock = false;
                    GLOBAL.skills[(int)type].bActive = false;
                }
            }
            else
            {
                if (bFirst)
                {
                    bUnlock = true;
                    bFirst = false;

                    if (GLOBAL.skills[(int)type].bActive == true)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        // Only the cooldown needs resuming, since this skill has no active phase
                        // to restore.
                        if (GLOBAL.skills[(int)type].bCooldown == true)
                        {
                            StopCoroutine("StartCoolTime");
                            StartCoroutine("StartCoolTime");
                        }
                    }
                    else
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        tTime.enabled = false;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }
                else
                {
                    bUnlock = true;

                    if (GLOBAL.skills[(int)type].bActive == false)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        tTime.enabled = false;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }

            }
        }

        /// <summary>
        /// For example, with a 30 s cooldown, after 10 ticks the fill is 20 / 30 ≈ 0.67. At zero
        /// the flags clear and the fill returns to 1.
        /// </summary>
        IEnumerator StartCoolTime()
        {
            yield return new WaitForSeconds(1f);
            GLOBAL.skills[(int)type].fCooltime--;

            tTime.text = Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);

            imgGuage.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.fSkillCoolTime[(int)type];

            if (GLOBAL.skills[(int)type].fCooltime <= 0)
            {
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
