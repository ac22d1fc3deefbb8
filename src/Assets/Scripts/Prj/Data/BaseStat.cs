namespace Prj.Data
{

    /// <summary>
    /// 멘탈 트레이닝, 근육의 레벨 데이타.
    /// </summary>
    [System.Serializable]
    public class BaseStat
    {
        /// <summary>
        /// 레벨 (1 부터)
        /// </summary>
        public int iLevel;

        /// <summary>
        /// 다음 레벨업에 필요한 에너지
        /// </summary>
        public T_BigInteger fLevelUpCost;

        /// <summary>
        /// 현재 수치 (멘탈: 터치 에너지, 근육: 분당 에너지)
        /// </summary>
        public T_BigInteger fCurStat;

        /// <summary>
        /// 다음 레벨업에 늘어나는 수치
        /// </summary>
        public T_BigInteger fPlusStat;

        /// <summary>
        /// 레벨업 가능 여부
        /// </summary>
        public bool bLevelUp;

        /// <summary>
        /// 1 레벨로 초기화 한다.
        /// </summary>
        public void Init()
        {
            // A fresh stat starts at level 1, with a level-up cost of 60 energy and a current
            // value and per-level gain of 1.
            iLevel = 1;
            fLevelUpCost = 60;
            fCurStat = 1;
            fPlusStat = 1;
            bLevelUp = false;
        }
    }

    /// <summary>
    /// 스킬 데이타.
    /// </summary>
    [System.Serializable]
    public class BaseSkillStat
    {
        /// <summary>
        /// 레벨 (0 = 잠김)
        /// </summary>
        public int iLevel;

        /// <summary>
        /// 스킬 사용중
        /// </summary>
        public bool bActive;

        /// <summary>
        /// 쿨타임 중
        /// </summary>
        public bool bCooldown;

        /// <summary>
        /// 남은 시간 (초)
        /// </summary>
        public float fCooltime;

        /// <summary>
        /// 잠긴 상태로 초기화 한다.
        /// </summary>
        public void Init()
        {
            // Level 0 is the locked state. The cooldown flag and remaining time are cleared too,
            // so a reset skill shows no countdown.
            iLevel = 0;
            bActive = false;
            bCooldown = false;
            fCooltime = 0;
        }
    }
}
