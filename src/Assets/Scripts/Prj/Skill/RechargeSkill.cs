/*
 * Implements a skill that plays a rewarded video ad. When the ad pays out, it cancels the other
 * skills' cooldowns and then runs its own cooldown. There is no active phase: CompletedAd sets
 * bActive and bCooldown together, and StartCoolTime clears both at the end. Whether it is locked
 * depends on the meditation skill's level, not on its own.
 */
using UnityEngine;
using System.Collections;
using ELNOVO.Global;
using Prj.UI;

namespace Prj.Skill
{
    public class RechargeSkill : BaseSkill
    {
        public override void InvokeSkill()
        {
            Debug.Log("InvokeSkill");

            // The ad is offered only when this skill is unlocked and idle.
            if (bUnlock && (!GLOBAL.skills[(int)type].bActive && !GLOBAL.skills[(int)type].bCooldown))
            {
                AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_SKILL);
                // CompletedAd runs only when AdsMgr raises onGetReward.
                AdsMgr.Inst.onGetReward += CompletedAd;
                
            }
        }

        public void CompletedAd()
        {
            GLOBAL.skills[(int)type].bActive = true;
            GLOBAL.skills[(int)type].fCooltime = DEFINE.fSkillCoolTime[(int)type];

            GLOBAL.skills[(int)type].bCooldown = true;

            imgGuage.fillAmount = 1;

            tTime.enabled = true;
            gBgTimer.SetActive(true);

            // Calls ResetSkill on every skill in SkillMgr's array except the last, cancelling
            // their cooldowns. This skill's own flags are already set by this point.
            SkillMgr.Inst.ResetSkill();

            //해당 광고 재생하고 나면,
            //쿨타임 시작
            StartCoroutine("StartCoolTime");

        }

        public void CancelAd()
        {

        }

        /// <summary>
        /// A one-second countdown. It ends with the gauge empty, which matches the idle look that
        /// SetState draws for this skill.
        /// </summary>
        IEnumerator StartCoolTime()
        {
            yield return new WaitForSeconds(1f);
            GLOBAL.skills[(int)type].fCooltime--;

            tTime.text = ELNOVO.util.Utils.formatTimeMS((int)GLOBAL.skills[(int)type].fCooltime);

            imgGuage.fillAmount = GLOBAL.skills[(int)type].fCooltime / DEFINE.fSkillCoolTime[(int)type];

            if (GLOBAL.skills[(int)type].fCooltime <= 0)
            {
                GLOBAL.skills[(int)type].bCooldown = false;
                GLOBAL.skills[(int)type].bActive = false;
                imgGuage.fillAmount = 0;
            }
            else
            {
                StartCoroutine("StartCoolTime");
            }


        }

        public override void SetState()
        {
            // Stays locked until the meditation skill reaches level 1, so both unlock together.
            if (GLOBAL.skills[(int)DEFINE.SKILL.MEDITATION].iLevel == 0)
            {
                gLock.SetActive(true);
                gCooltime.SetActive(false);

                bUnlock = false;
                GLOBAL.skills[(int)type].bActive = false;
            }
            else
            {
                if(bFirst)
                {
                    bFirst = false;

                    // For this skill, a saved bActive always means cooling down, so resuming needs
                    // only the cooldown coroutine.
                    if (GLOBAL.skills[(int)type].bActive == true)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        StopCoroutine("StartCoolTime");
                        StartCoroutine("StartCoolTime");
                    }
                    else
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        imgGuage.fillAmount = 0;
                        tTime.enabled = false;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }
                else
                {
                    if (GLOBAL.skills[(int)type].bActive == false)
                    {
                        gLock.SetActive(false);
                        gCooltime.SetActive(true);

                        tTime.enabled = false;
                        imgGuage.fillAmount = 0;
                        gBgTimer.SetActive(false);
                        bUnlock = true;

                        GLOBAL.skills[(int)type].bActive = false;
                    }
                }

            }
        }

        public override void CheckTimer()
        {
            Debug.Log("CheckTimer");
            // BaseSkill's versions are empty, so only the log line has any effect.
            base.CheckTimer();
        }

        public override void SetCooldown()
        {
            Debug.Log("SetCooldown");
            base.SetCooldown();
        }



    }
}
