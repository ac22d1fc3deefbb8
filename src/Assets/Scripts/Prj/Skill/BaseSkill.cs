using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;

namespace Prj.Skill
{
    public class BaseSkill : MonoBehaviour
    {
        public ELNOVO.Global.DEFINE.SKILL type;
        public bool bUnlock;    

        public Text tTime;                   ///<해당 스킬 시간 표시         
        public GameObject gBgTimer;
        public GameObject gLock;             ///<해당 스킬 잠금 GameObject       
        public GameObject gCooltime;         ///<해당 스킬 타이머 GameObject   
        public Image imgGuage;
        public Image imgGuageActive;


        public float fCooldown;     ///< 해당 스킬 남은시간    
        /// <summary>
        /// SkillMgr.Start sets this to true again right before the first SetState.
        /// </summary>
        public bool bFirst = true;          ///<처음 한번만 체크
        
        void Awake()
        {
            bFirst = true;

        }

        /// <summary>
        /// Empty defaults; each skill subclass overrides the ones it uses.
        /// </summary>
        public virtual void InvokeSkill() { }
        public virtual void SetState() { }
        public virtual void CheckTimer() { }
        public virtual void SetCooldown() { }
        public virtual void ResetSkill() { }
    }
}
