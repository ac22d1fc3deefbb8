/*
 * Holds the scene's skill components and applies calls across all of them. Start publishes the
 * static Inst and pushes every skill through its first-load SetState. SetDisplay redraws them, and
 * ResetSkill cancels cooldowns for every entry but the last.
 */
using UnityEngine;
using ELNOVO.Global;

namespace Prj.Skill
{
    public class SkillMgr : MonoBehaviour
    {
        //UI Display에도 사용
        public static SkillMgr Inst;
        public BaseSkill[] skills;

        // Use this for initialization
        void Start()
        {
            // Assigned in Start, so SkillMgr.Inst stays null until this object's first frame.
            Inst = this;

            //Display all skills
            for (int i = 0; i < skills.Length; i++)
            {
                // Setting bFirst makes each SetState take its restore branch, which resumes any
                // saved running phase.
                skills[i].bFirst = true;
                skills[i].SetState();
            }
        }

        public void SetDisplay()
        {
            //Display all skills
            for (int i = 0; i < skills.Length; i++)
            {
                skills[i].SetState();
            }
        }
        
        public void ResetSkill()
        {
            //Display all skills
            for (int i = 0; i < skills.Length - 1; i++)         //충전은 포함하지 않음
            {
                skills[i].ResetSkill();
            }
        }

        //스킬 버튼 터치 DE.SKILL 참고!!!

        public void TouchMeditation()
        {
            // Each touch handler returns early while a popup is shown; otherwise it only logs.
            if(GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchMeditation");
        }
        public void TouchProtein()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchProtein");
        }
        public void TouchSteroid()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchSteroid");
        }
        public void TouchRecharge()
        {
            if (GLOBAL.bPopupShow)
            {
                return;
            }
            Debug.Log("TouchRecharge");
        }
    }
}
