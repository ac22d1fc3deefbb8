/*
 * Persists game state between sessions by copying fields of the static GLOBAL class to and from
 * ES2 key-value storage, one key per value or per array slot. LoadData is the entry point: it
 * resets every GLOBAL field to defaults, then either reads each saved key (falling back to a
 * default when a key is absent) or, when no "GAMESAVEDATA" marker exists, fills new-game values
 * and writes them all with SaveData. After loading, private helpers rebuild derived values (muscle
 * and mental stats, skill cooldowns, timers) from the loaded levels and times. The smaller Save
 * methods write one slice of state each, and SaveData calls most of them. The timer helpers (mini
 * games, double income, offline reward) compare stored DateTimes with DateTime.Now and keep
 * remaining seconds in GLOBAL.
 */
using System;
using UnityEngine;
using Prj.Data;
using ELNOVO.Global;

namespace ELNOVO.Manager
{

    /// <summary>
    /// 데이타 매니저.
    /// </summary>
    public class DataMgr : MonoBehaviour
    {

        /// <summary>
        /// 인스턴스
        /// </summary>
        public static DataMgr Inst = null;

        /// <summary>
        /// 시작할때
        /// </summary>
        void Awake()
        {
            // Publishes this component through the static Inst field; if a second DataMgr wakes,
            // it replaces the first as Inst.
            Inst = this;
            Init();
        }


        /// <summary>
        /// 초기화 한다.
        /// </summary>
        public void Init()
        {

        }

        /// <summary>
        /// 옵션값을 저장한다.
        /// </summary>
        public void SaveOption()
        {
            // Sound flags are stored under "BGM" and "EFF"; the "OPTION_SAVE" marker is what
            // LoadOption checks to tell a saved setting from a first run.
            ES2.Save<bool>(GLOBAL.bBGM, "BGM");
            ES2.Save<bool>(GLOBAL.bSFX, "EFF");
            ES2.Save<bool>(true, "OPTION_SAVE");
        }

        /// <summary>
        /// 옵션값을 로드한다.
        /// </summary>
        public void LoadOption()
        {
            // With the marker present, a single missing key still falls back to true; without the
            // marker, both flags become true and are written at once, so the marker exists from
            // then on.
            if (ES2.Exists("OPTION_SAVE"))
            {
                GLOBAL.bBGM = ES2.Exists("BGM") ? ES2.Load<bool>("BGM") : true;
                GLOBAL.bSFX = ES2.Exists("EFF") ? ES2.Load<bool>("EFF") : true;
            }
            else
            {
                GLOBAL.bBGM = true;
                GLOBAL.bSFX = true;
                SaveOption();
            }

        }

        /// <summary>
        /// Stores the face texture together with its "have" flag, and LoadPicture reads them back
        /// under the same keys.
        /// </summary>
        public void SavePicture()
        {
            ES2.Save<Texture2D>(GLOBAL.tFace, "tFace");
            ES2.Save<bool>(GLOBAL.bFaceHave, "bFaceHave");
        }

        /// <summary>
        /// A missing "tFace" key gives null and a missing "bFaceHave" gives false, so with no saved
        /// picture both fields read as empty.
        /// </summary>
        public void LoadPicture()
        {
            GLOBAL.tFace = ES2.Exists("tFace") ? ES2.Load<Texture2D>("tFace") : null;
            GLOBAL.bFaceHave = ES2.Exists("bFaceHave") ? ES2.Load<bool>("bFaceHave") : false;
        }

        /// <summary>
        /// Rebuilds the mental stat from its saved level alone: cost, current value and increment
        /// restart at 15, 1 and 1 and are grown once per level above 1. Worked example for level 2:
        /// the loop runs once with i = 2, giving cur 1 + 1 = 2, cost 15 + 15*80/100 = 27, increment
        /// 2; the level is not above 2, so the result is cur 2, increment 2, cost 27. Level 1 skips
        /// the loop and keeps 1, 1, 15.
        /// </summary>
        private void SetMental()
        {
            Debug.Log("SetMental");
            GLOBAL.MentalStat.fLevelUpCost = 15;
            GLOBAL.MentalStat.fCurStat = 1;
            GLOBAL.MentalStat.fPlusStat = 1;

            // Runs for i = 2 up to iLevel, which is iLevel - 1 passes; a level of 1 or less leaves
            // the start values.
            for (int i = 2; i < GLOBAL.MentalStat.iLevel + 1; i++)
            {
                GLOBAL.MentalStat.fCurStat += GLOBAL.MentalStat.fPlusStat;
                // Each level raises the cost by 80 percent of its current value, so the cost grows
                // geometrically with the level.
                GLOBAL.MentalStat.fLevelUpCost += GLOBAL.MentalStat.fLevelUpCost * 80 / 100;
                if (i == 2)
                {
                    GLOBAL.MentalStat.fPlusStat = 2;
                }
                else
                {
                    // From the third level on, the increment is 62 percent of the current stat, so
                    // it follows the stat instead of staying at a constant step.
                    GLOBAL.MentalStat.fPlusStat = GLOBAL.MentalStat.fCurStat * 62 / 100;
                }
            }
            // Recomputes the increment from the final current stat, so the value left for the next
            // level-up matches the stat after the last pass.
            if (GLOBAL.MentalStat.iLevel > 2)
            {
                GLOBAL.MentalStat.fPlusStat = GLOBAL.MentalStat.fCurStat * 62 / 100;
            }
            // Touch energy is taken directly from the rebuilt mental stat, which is why SaveMental
            // writes both.
            GLOBAL.TouchEnergy = GLOBAL.MentalStat.fCurStat;
        }

        /// <summary>
        /// Rebuilds each of the 9 muscle stats from its saved level and adds their results into
        /// GLOBAL.WaitEnergy and GLOBAL.iMusclePoint. Because it adds rather than assigns, those
        /// totals must be zero beforehand; LoadData resets them to new T_BigInteger values before
        /// this is called.
        /// </summary>
        private void SetMuscleStat()
        {
            Debug.Log("SetMuscleStat");
            // Each muscle restarts at cost 60, stat 0 and increment 1, so the result depends only
            // on iLevel and the DEFINE tables.
            for (int i = 0; i < 9; i++)
            {
                GLOBAL.MuscleStat[i].fLevelUpCost = 60;
                GLOBAL.MuscleStat[i].fCurStat = 0;
                GLOBAL.MuscleStat[i].fPlusStat = 1;

                // For level 2 a single pass with j = 2 runs: stat 0 + 1 = 1, cost 60 + 60 +
                // 60*iMuscleCostVar[2]/100, increment 1*iMuscleEpcVar[2]/100. Both tables are
                // indexed by level up to iLevel, so they need an entry for every level a muscle
                // can reach.
                for (int j = 2; j < GLOBAL.MuscleStat[i].iLevel + 1; j++)
                {
                    GLOBAL.MuscleStat[i].fCurStat += GLOBAL.MuscleStat[i].fPlusStat;
                    // The cost is added to itself and then increased by a table percentage, so
                    // each level more than doubles it; for example a 10 percent entry turns 60
                    // into 126.
                    GLOBAL.MuscleStat[i].fLevelUpCost += GLOBAL.MuscleStat[i].fLevelUpCost + GLOBAL.MuscleStat[i].fLevelUpCost * DEFINE.iMuscleCostVar[j] / 100;
                    GLOBAL.MuscleStat[i].fPlusStat = GLOBAL.MuscleStat[i].fCurStat * DEFINE.iMuscleEpcVar[j] / 100;
                }
                // After the loop, the increment is set again from the final stat using the table
                // entry for the current level.
                if (GLOBAL.MuscleStat[i].iLevel > 2)
                {
                    GLOBAL.MuscleStat[i].fPlusStat = GLOBAL.MuscleStat[i].fCurStat * DEFINE.iMuscleEpcVar[GLOBAL.MuscleStat[i].iLevel] / 100;
                }

                // The offline or idle energy rate is the sum of the current stats of all 9
                // muscles.
                GLOBAL.WaitEnergy += GLOBAL.MuscleStat[i].fCurStat;
                // Muscle points count the levels gained above 1 across the 9 muscles; all muscles
                // at level 1 give 0.
                GLOBAL.iMusclePoint += (GLOBAL.MuscleStat[i].iLevel - 1);
            }
        }

        /// <summary>
        /// Sets bLoadEnd to false for the whole load and to true only at the end, so other code can
        /// wait on it. Every array and counter is reallocated before anything is read, which means
        /// a call always starts from clean defaults and any saved key that is missing keeps that
        /// default. If a read throws, the method logs the error and returns with bLoadEnd still
        /// false.
        /// </summary>
        public void LoadData(bool bReset = false)
        {
            //로드가 끝나지 않았다.
            GLOBAL.bLoadEnd = false;

            //옵션 불러오기
            LoadOption();

            // The three mini-game arrays share DEFINE.MINI_MAX as their length and are indexed by
            // the same mini-game type in SetMini, GetMiniCheck and ResetMiniGame.
            GLOBAL.tMiniTime = new DateTime[DEFINE.MINI_MAX];
            GLOBAL.lMiniLeftTime = new long[DEFINE.MINI_MAX];
            GLOBAL.bPlayMini = new bool[DEFINE.MINI_MAX];

            // The muscle ad timestamps have one slot for each of the 9 muscles, matching the
            // muscle loops below.
            GLOBAL.tMuscleLevelUpAdTime = new DateTime[9];
            GLOBAL.lastMuscleLevelUpAdTime = DateTime.Now;
            GLOBAL.DayMuscleLevelUpAdTimes = 0;
            GLOBAL.MuscleLevelUpTimes = 0;

            GLOBAL.lastRewardLevelUpAdTime = DateTime.Now;
            GLOBAL.DayRewardLevelUpAdTimes = 0;

            GLOBAL.tDoubleIncomeTime = DateTime.Now;
            GLOBAL.lDoubleIncomeLeftTime = 0;
            GLOBAL.tPlayDoubleIncome = false;

            // Fresh BaseStat objects are created and initialised first, so any muscle with no
            // "MuscleStat" key keeps these values when the saved ones are loaded over them.
            GLOBAL.MuscleStat = new BaseStat[9];

            #region 근육 초기화
            for (int i = 0; i < 9; i++)
            {
                GLOBAL.MuscleStat[i] = new BaseStat();
                GLOBAL.MuscleStat[i].Init();
            }
            #endregion


            // The mental stat also starts from a freshly initialised BaseStat and is replaced only
            // if "MentalStat" exists.
            GLOBAL.MentalStat = new BaseStat();
            GLOBAL.MentalStat.Init();


            GLOBAL.bUpgrade = new bool[5];

            GLOBAL.bJobUnlock = new bool[20];
            // These totals are reset here because SetMuscleStat and SetMental add to or assign
            // them later in this method.
            GLOBAL.fEnergy = new T_BigInteger();
            GLOBAL.fMoney = new T_BigInteger();
            GLOBAL.iMusclePoint = new T_BigInteger();
            GLOBAL.WaitEnergy = new T_BigInteger();
            GLOBAL.WaitMoney = new T_BigInteger();
            GLOBAL.TouchEnergy = new T_BigInteger();
            // The daily ad allowance starts at 40; it is set back to 40 whenever the load sees a
            // new day.
            GLOBAL.iAdTimes = 40;


            #region 스킬 초기화
            GLOBAL.skills = new BaseSkillStat[4];
            for (int i = 0; i < GLOBAL.skills.Length; i++)
            {
                GLOBAL.skills[i] = new BaseSkillStat();
                GLOBAL.skills[i].Init();
            }
            #endregion

            #region 성취 데이터 초기화
            GLOBAL.AchiveData = new T_BigInteger[22];
            GLOBAL.AchiveLv = new int[22];
            for (int i = 0; i < 22; i++)
            {
                GLOBAL.AchiveData[i] = new T_BigInteger();
                GLOBAL.AchiveLv[i] = 0;
            }
            #endregion

            #region 집 초기화
            // All homes start locked except index 0, which is unlocked on both the new-game and
            // the loaded path.
            GLOBAL.bHomeUnlock = new bool[DEFINE.MAX_HOME];
            for (int i = 0; i < DEFINE.MAX_HOME; i++)
            {
                GLOBAL.bHomeUnlock[i] = false;
            }
            GLOBAL.bHomeUnlock[0] = true;
            #endregion

            #region 탈것 초기화
            GLOBAL.bVehicleUnlock = new bool[DEFINE.MAX_VEHICLE];
            for (int i = 0; i < DEFINE.MAX_VEHICLE; i++)
            {
                GLOBAL.bVehicleUnlock[i] = false;
            }
            #endregion

            #region 튜토리얼
            GLOBAL.bTutoProcess = new bool[12];
            #endregion

            #region 읽기 유무 문구
            // "GAMESAVEDATA" is written only by SaveData, so it marks whether a full save has ever
            // been made; without it, the new-game branch below runs.
            if (ES2.Exists("GAMESAVEDATA"))
            {
                // Most reads use the pattern Exists ? Load : default, so a save that lacks a newer
                // key still loads, with that field at its default.
                try
                {
                    #region 초기화 읽기
                    // A missing "bFirst" counts as a first run; SaveData always writes false here.
                    GLOBAL.bFirst = ES2.Exists("bFirst") ? ES2.Load<bool>("bFirst") : true;
                    GLOBAL.bTutoCompleted = ES2.Exists("bTutoCompleted") ? ES2.Load<bool>("bTutoCompleted") : false;
                    GLOBAL.tutoIdx = ES2.Exists("tutoIdx") ? ES2.Load<int>("tutoIdx") : 0;
                    GLOBAL.tutoIdx1 = ES2.Exists("tutoIdx1") ? ES2.Load<int>("tutoIdx1") : 0;
                    GLOBAL.tutoIdx2 = ES2.Exists("tutoIdx2") ? ES2.Load<int>("tutoIdx2") : 0;
                    for (int i = 0; i < 12; i++)
                    {
                        GLOBAL.bTutoProcess[i] = ES2.Exists("bTutoProcess" + i) ? ES2.Load<bool>("bTutoProcess" + i) : false;
                    }
                    #endregion

                    #region 미니게임 타임 읽기
                    for (int i = 0; i < DEFINE.MINI_MAX; i++)
                    {
                        // A missing end time defaults to now and the play flag defaults to true,
                        // so a mini game with no record is available.
                        GLOBAL.tMiniTime[i] = ES2.Exists("tMiniTime" + i) ? ES2.Load<DateTime>("tMiniTime" + i) : DateTime.Now;
                        GLOBAL.bPlayMini[i] = ES2.Exists("bPlayMini" + i) ? ES2.Load<bool>("bPlayMini" + i) : true;
                    }

                    // Must follow the reads above: it turns each stored end time into the
                    // remaining seconds and unlocks any game whose lock has expired.
                    LoadMiniTime();
                    #endregion

                    #region 광고 / 히스토 읽기
                    for (int i = 0; i < 9; i++)
                    {
                        // Missing muscle ad timestamps default to two days before now rather than
                        // to now.
                        GLOBAL.tMuscleLevelUpAdTime[i] = ES2.Exists("tMuscleLevelUpAdTime" + i) ? ES2.Load<DateTime>("tMuscleLevelUpAdTime" + i) : DateTime.Now.AddDays(-2);
                    }
                    GLOBAL.lastMuscleLevelUpAdTime = ES2.Exists("lastMuscleLevelUpAdTime") ? ES2.Load<DateTime>("lastMuscleLevelUpAdTime") : DateTime.Now.AddDays(-2);
                    GLOBAL.DayMuscleLevelUpAdTimes = ES2.Exists("DayMuscleLevelUpAdTimes") ? ES2.Load<int>("DayMuscleLevelUpAdTimes") : 0;
                    GLOBAL.MuscleLevelUpTimes = ES2.Exists("MuscleLevelUpTimes") ? ES2.Load<int>("MuscleLevelUpTimes") : 0;

                    // The double-income end time is loaded before the remaining time is worked out
                    // from it.
                    GLOBAL.lastRewardLevelUpAdTime = ES2.Exists("lastRewardLevelUpAdTime") ? ES2.Load<DateTime>("lastRewardLevelUpAdTime") : DateTime.Now;
                    GLOBAL.DayRewardLevelUpAdTimes = ES2.Exists("DayRewardLevelUpAdTimes") ? ES2.Load<int>("DayRewardLevelUpAdTimes") : 0;

                    GLOBAL.tDoubleIncomeTime = ES2.Exists("tDoubleIncomeTime") ? ES2.Load<DateTime>("tDoubleIncomeTime") : DateTime.Now;
                    GLOBAL.tPlayDoubleIncome = ES2.Exists("tPlayDoubleIncome") ? ES2.Load<bool>("tPlayDoubleIncome") : false;
                    // Remaining seconds are end time minus now; for example an end 90 minutes
                    // ahead gives 5400. A past end time is negative and turns the bonus off just
                    // below.
                    GLOBAL.lDoubleIncomeLeftTime = (long)((GLOBAL.tDoubleIncomeTime) - DateTime.Now).TotalSeconds;
                    if (GLOBAL.lDoubleIncomeLeftTime < 0)
                    {
                        GLOBAL.lDoubleIncomeLeftTime = 0;
                        GLOBAL.tPlayDoubleIncome = false;
                    }
                    #endregion



                    #region 광고충전 관련해서 수정 local 에서 가져옴
                    // Jewels and the ad allowance are also written by SaveDaily and SaveJewel
                    // under these same keys.
                    GLOBAL.iJewel = ES2.Exists("iJewel") ? ES2.Load<int>("iJewel") : 0;
                    #endregion
                    GLOBAL.iAdTimes = ES2.Exists("iAdTimes") ? ES2.Load<int>("iAdTimes") : 40;
                    GLOBAL.nowTime = ES2.Exists("nowTime") ? ES2.Load<DateTime>("nowTime") : DateTime.Now;

                    // Skin and hair colour indexes default to 1 and 4, the same values the
                    // new-game branch uses.
                    GLOBAL.iSkinColorIdx = ES2.Exists("iSkinColorIdx") ? ES2.Load<int>("iSkinColorIdx") : 1;
                    GLOBAL.iHairColorIdx = ES2.Exists("iHairColorIdx") ? ES2.Load<int>("iHairColorIdx") : 4;

                    #region 근육 불러오기
                    // Saved muscles replace the defaults slot by slot, and SetMuscleStat then
                    // rebuilds the derived values and the energy totals from their levels.
                    for (int i = 0; i < 9; i++)
                    {
                        if (ES2.Exists("MuscleStat" + i))
                        {
                            GLOBAL.MuscleStat[i] = ES2.Load<BaseStat>("MuscleStat" + i);
                        }
                    }
                    SetMuscleStat();
                    #endregion

                    #region 성취 데이터 읽기
                    for (int i = 0; i < 22; i++)
                    {
                        // The achievement level is read only when the matching "AchiveData" key
                        // exists, so the two are expected to be saved together, as SaveAchiveAll
                        // does.
                        if (ES2.Exists("AchiveData" + i))
                        {
                            GLOBAL.AchiveData[i] = ES2.Load<T_BigInteger>("AchiveData" + i);
                            GLOBAL.AchiveLv[i] = ES2.Load<int>("AchiveLv" + i);
                        }
                    }
                    #endregion

                    #region 스킬 로드
                    for (int i = 0; i < 4; i++)
                    {
                        if (ES2.Exists("skills" + i))
                        {
                            GLOBAL.skills[i] = ES2.Load<BaseSkillStat>("skills" + i);
                        }
                    }
                    // Must run after "nowTime" is loaded, because it measures the time since the
                    // last save against GLOBAL.nowTime.
                    SetSkill();
                    #endregion

                    #region 멘탈트레이닝 로드
                    if (ES2.Exists("MentalStat"))
                    {
                        GLOBAL.MentalStat = ES2.Load<BaseStat>("MentalStat");
                    }
                    // Runs whether or not a mental stat was saved; with no save it rebuilds from
                    // the freshly initialised BaseStat.
                    SetMental();
                    #endregion

                    #region 직업 로딩
                    for (int i = 0; i < 20; i++)
                    {
                        GLOBAL.bJobUnlock[i] = ES2.Exists("bJobUnlock" + i) ? ES2.Load<bool>("bJobUnlock" + i) : false;
                    }
                    #endregion

                    #region 집 로드
                    for (int i = 0; i < DEFINE.MAX_HOME; i++)
                    {
                        GLOBAL.bHomeUnlock[i] = ES2.Exists("bHomeUnlock" + i) ? ES2.Load<bool>("bHomeUnlock" + i) : false;
                    }
                    // Home 0 is forced unlocked after loading, whatever was stored under
                    // "bHomeUnlock0".
                    GLOBAL.bHomeUnlock[0] = true;
                    GLOBAL.iSelectBG = ES2.Exists("iSelectBG") ? ES2.Load<int>("iSelectBG") : 0;
                    #endregion

                    #region 탈것 로드
                    for (int i = 0; i < DEFINE.MAX_VEHICLE; i++)
                    {
                        GLOBAL.bVehicleUnlock[i] = ES2.Exists("bVehicleUnlock" + i) ? ES2.Load<bool>("bVehicleUnlock" + i) : false;
                    }
                    // -1 is used when no vehicle selection was stored, the same value the new-game
                    // branch sets.
                    GLOBAL.iSelectVehicle = ES2.Exists("iSelectVehicle") ? ES2.Load<int>("iSelectVehicle") : -1;
                    #endregion

                    // -1 is used when no job is stored; a C# enum cast keeps the number even if no
                    // JOB member has that value.
                    GLOBAL.MyJob = (DEFINE.JOB)(ES2.Exists("MyJob") ? ES2.Load<int>("MyJob") : -1);
                    // The default 0 is assigned to T_BigInteger fields, so these lines rely on a
                    // conversion from int.
                    GLOBAL.fEnergy = ES2.Exists("fEnergy") ? ES2.Load<T_BigInteger>("fEnergy") : 0;
                    GLOBAL.fMoney = ES2.Exists("fMoney") ? ES2.Load<T_BigInteger>("fMoney") : 0;
                    GLOBAL.WaitMoney = ES2.Exists("WaitMoney") ? ES2.Load<T_BigInteger>("WaitMoney") : 0;

                    GLOBAL.iRewardDay = ES2.Exists("iRewardDay") ? ES2.Load<int>("iRewardDay") : 0;
                    GLOBAL.iRewardAllDay = ES2.Exists("iRewardAllDay") ? ES2.Load<int>("iRewardAllDay") : 0;
                    // Dates are compared as "yyyy/MM/dd" strings; a missing key is treated as
                    // today, so no daily reward is shown for it.
                    GLOBAL.sNowdate = ES2.Exists("sNowdate") ? ES2.Load<string>("sNowdate") : DateTime.Now.ToString("yyyy/MM/dd");
                    // A stored date other than today means a new day: the daily reward popup is
                    // flagged and the ad allowance goes back to 40.
                    if (!GLOBAL.sNowdate.Equals(DateTime.Now.ToString("yyyy/MM/dd")))
                    {
                        GLOBAL.bDailyRewardShow = true;
                        GLOBAL.iAdTimes = 40;
                    }
                    else
                    {
                        GLOBAL.bDailyRewardShow = false;
                    }

                    #region 첫번째 이벤트
                    // The first event is stored under the keys ending in "2", which SaveDaily
                    // writes from iEvtRewardDay and sEvtNowdate.
                    GLOBAL.iEvtRewardDay = ES2.Exists("iEvtRewardDay2") ? ES2.Load<int>("iEvtRewardDay2") : 0;

                    // The fallback string is never today's date string, so a missing date always
                    // takes the not-today branch.
                    GLOBAL.sEvtNowdate = ES2.Exists("sEvtNowdate2") ? ES2.Load<string>("sEvtNowdate2") : "11111111";
                    // On a new day the event is offered only while fewer than 15 reward days are
                    // claimed and the current date is inside a fixed calendar window hard-coded in
                    // these checks; otherwise the flag is false.
                    if (!GLOBAL.sEvtNowdate.Equals(DateTime.Now.ToString("yyyy/MM/dd")))
                    {
                        if (GLOBAL.iEvtRewardDay > 14)
                        {
                            GLOBAL.bEvtDailyRewardShow = false;
                        }
                        else
                        {
                            if (DateTime.Now.Year > 2017)
                            {
                                GLOBAL.bEvtDailyRewardShow = false;
                            }
                            else
                            {
                                if (DateTime.Now.Month == 12)
                                {
                                    if (DateTime.Now.Day > 12 && DateTime.Now.Day < 30)
                                    {
                                        GLOBAL.bEvtDailyRewardShow = true;
                                    }
                                    else
                                    {
                                        GLOBAL.bEvtDailyRewardShow = false;
                                    }
                                }
                                else
                                {
                                    GLOBAL.bEvtDailyRewardShow = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // On the same day the event is offered only if no reward day has been
                        // claimed yet and the date is inside the window, so a first visit that
                        // already saved today can still see it.
                        if (GLOBAL.iEvtRewardDay == 0)
                        {
                            if (DateTime.Now.Year == 2017)
                            {
                                if (DateTime.Now.Month == 12)
                                {
                                    if (DateTime.Now.Day > 12 && DateTime.Now.Day < 29)
                                    {
                                        GLOBAL.bEvtDailyRewardShow = true;
                                    }
                                    else
                                    {
                                        GLOBAL.bEvtDailyRewardShow = false;
                                    }
                                }
                                else
                                {
                                    GLOBAL.bEvtDailyRewardShow = false;
                                }
                            }
                            else
                            {
                                GLOBAL.bEvtDailyRewardShow = false;
                            }
                        }
                        else
                        {
                            GLOBAL.bEvtDailyRewardShow = false;
                        }
                    }
                    // Applies the same new-day test to sNowdate again, leaving bDailyRewardShow
                    // and iAdTimes as the block above set them.
                    if (!GLOBAL.sNowdate.Equals(DateTime.Now.ToString("yyyy/MM/dd")))
                    {
                        GLOBAL.bDailyRewardShow = true;
                        GLOBAL.iAdTimes = 40;
                    }
                    else
                    {
                        GLOBAL.bDailyRewardShow = false;
                    }
                    #endregion
                    #region 두번째 이벤트

                    //주
                    GLOBAL.iEvtRewardDay2 = ES2.Exists("iEvtRewardDay3") ? ES2.Load<int>("iEvtRewardDay3") : 0;
                    //날짜
                    GLOBAL.sEvtNowdate2 = ES2.Exists("sEvtNowdate3") ? ES2.Load<string>("sEvtNowdate3") : "11111111";
                    // The second event uses the keys ending in "3"; its flag follows the same
                    // rules as the first event with its own fixed window.
                    Debug.Log("GLOBAL.iEvtRewardDay2:" + GLOBAL.iEvtRewardDay2);
                    Debug.Log("GLOBAL.sEvtNowdate2:" + GLOBAL.sEvtNowdate2);
                    // The numeric Debug.Log markers in this block only record which branch decided
                    // bEvtDailyRewardShow2.
                    if (!GLOBAL.sEvtNowdate2.Equals(DateTime.Now.ToString("yyyy/MM/dd")))
                    {
                        Debug.Log("00");
                        if (GLOBAL.iEvtRewardDay2 > 14)
                        {
                            Debug.Log("11");
                            GLOBAL.bEvtDailyRewardShow2 = false;
                        }
                        else
                        {
                            Debug.Log("22");
                            if (DateTime.Now.Year == 2018)
                            {
                                Debug.Log("44");
                                if (DateTime.Now.Month == 1)
                                {
                                    Debug.Log("55");
                                    if (DateTime.Now.Day >= 2 && DateTime.Now.Day < 17)
                                    {
                                        Debug.Log("66");
                                        GLOBAL.bEvtDailyRewardShow2 = true;
                                    }
                                    else
                                    {
                                        Debug.Log("77");
                                        GLOBAL.bEvtDailyRewardShow2 = false;
                                    }
                                }
                                else
                                {
                                    Debug.Log("88");
                                    GLOBAL.bEvtDailyRewardShow2 = false;
                                }
                            }
                            else
                            {
                                Debug.Log("33");
                                GLOBAL.bEvtDailyRewardShow2 = false;
                            }
                        }
                    }
                    else
                    {
                        // Same-day case: the event is shown only when no reward day has been
                        // claimed yet and the date falls in the window.
                        if (GLOBAL.iEvtRewardDay2 == 0)
                        {
                            Debug.Log("1");
                            if (DateTime.Now.Year == 2018)
                            {
                                Debug.Log("2");
                                if (DateTime.Now.Month == 1)
                                {
                                    if (DateTime.Now.Day >= 2 && DateTime.Now.Day < 17)
                                    {
                                        Debug.Log("3");
                                        GLOBAL.bEvtDailyRewardShow2 = true;
                                    }
                                    else
                                    {
                                        Debug.Log("4");
                                        GLOBAL.bEvtDailyRewardShow2 = false;
                                    }
                                }
                                else
                                {
                                    Debug.Log("4");
                                    GLOBAL.bEvtDailyRewardShow2 = false;
                                }
                            }
                            else
                            {
                                Debug.Log("5");
                                GLOBAL.bEvtDailyRewardShow2 = false;
                            }
                        }
                        else
                        {
                            Debug.Log("6");
                            GLOBAL.bEvtDailyRewardShow2 = false;
                        }
                    }
                    #endregion



                }
                catch (Exception err)
                {
                    // Returning here skips the bLoadEnd = true below, so a failed load leaves
                    // bLoadEnd false and keeps whatever fields were read before the error.
                    Debug.Log("load err : " + err);
                    return;
                }
            }
            else
            {

                #region 새로 시작
                // New-game defaults; several of them restate the values set at the top of this
                // method before SaveData writes everything.
                GLOBAL.iSelectVehicle = -1;
                GLOBAL.bFirst = true;

                for (int i = 0; i < 12; i++)
                {
                    GLOBAL.bTutoProcess[i] = false;
                }




                for (int i = 0; i < 3; i++)
                {
                    GLOBAL.tMiniTime[i] = DateTime.Now;
                    GLOBAL.bPlayMini[i] = true;
                }

                for (int i = 0; i < 9; i++)
                {
                    GLOBAL.tMuscleLevelUpAdTime[i] = DateTime.Now.AddDays(-2);
                }
                GLOBAL.lastMuscleLevelUpAdTime = DateTime.Now.AddDays(-2);
                GLOBAL.DayMuscleLevelUpAdTimes = 0;
                GLOBAL.MuscleLevelUpTimes = 0;

                GLOBAL.lastRewardLevelUpAdTime = DateTime.Now;
                GLOBAL.DayRewardLevelUpAdTimes = 0;


                GLOBAL.tDoubleIncomeTime = DateTime.Now;
                GLOBAL.tPlayDoubleIncome = false;

                GLOBAL.sNowdate = DateTime.Now.ToString("yyyy/MM/dd");
                GLOBAL.iRewardAllDay = 0;
                GLOBAL.iRewardDay = 0;
                GLOBAL.bDailyRewardShow = false;

                GLOBAL.iEvtRewardDay = 0;
                GLOBAL.sEvtNowdate = "111111";
                GLOBAL.bEvtDailyRewardShow = false;

                GLOBAL.iEvtRewardDay2 = 0;
                GLOBAL.sEvtNowdate2 = "111111";
                GLOBAL.bEvtDailyRewardShow2 = false;

                GLOBAL.iSkinColorIdx = 1;
                GLOBAL.iHairColorIdx = 4;

                // Writing the full save also writes "GAMESAVEDATA", so the next call to LoadData
                // takes the load branch instead of this one.
                SaveData();
                #endregion
            }
            #endregion
            //로드가 끝났다.
            GLOBAL.bLoadEnd = true;
        }

        /// <summary>
        /// 데일리만 저장한다
        /// </summary>
        public void SaveDaily()
        {
            #region 첫번째 이벤트
            // Stamps today's date into all three date keys; at the next load on the same day, the
            // same-day checks keep the daily and event popups hidden unless their counts allow it.
            GLOBAL.sNowdate = DateTime.Now.ToString("yyyy/MM/dd");
            ES2.Save<string>(GLOBAL.sNowdate, "sNowdate");
            ES2.Save<int>(GLOBAL.iRewardDay, "iRewardDay");
            ES2.Save<int>(GLOBAL.iRewardAllDay, "iRewardAllDay");
            ES2.Save<int>(GLOBAL.iJewel, "iJewel");
            ES2.Save<int>(GLOBAL.iAdTimes, "iAdTimes");

            // The first event's date and count are stored under keys ending in "2", matching what
            // LoadData reads.
            GLOBAL.sEvtNowdate = DateTime.Now.ToString("yyyy/MM/dd");
            ES2.Save<string>(GLOBAL.sEvtNowdate, "sEvtNowdate2");
            ES2.Save<int>(GLOBAL.iEvtRewardDay, "iEvtRewardDay2");
            #endregion
            #region 두번째 이벤트
            GLOBAL.sEvtNowdate2 = DateTime.Now.ToString("yyyy/MM/dd");
            ES2.Save<string>(GLOBAL.sEvtNowdate2, "sEvtNowdate3");
            ES2.Save<int>(GLOBAL.iEvtRewardDay2, "iEvtRewardDay3");
            #endregion
        }

        /// <summary>
        /// 미니게임 설정
        /// </summary>
        /// <param name="type"></param>
        public void SetMini(int type)
        {
            // Locks a mini game for five minutes: the end time is now plus 5 minutes and the
            // remaining time starts at 300 seconds. It saves nothing, so SaveMiniTime must be
            // called for the lock to last past a restart.
            GLOBAL.bPlayMini[type] = false;
            GLOBAL.tMiniTime[type] = DateTime.Now.AddMinutes(5);
            GLOBAL.lMiniLeftTime[type] = 300;
        }

        /// <summary>
        /// 스킬을 설정한다.
        /// </summary>
        private void SetSkill()
        {
            // Only skills that have a saved record are adjusted; the others keep their initialised
            // state.
            for (int i = 0; i < 4; i++)
            {
                if (ES2.Exists("skills" + i))
                {
                    // An active skill's fCooltime holds the seconds left in its current phase,
                    // which is reduced by the time since the last "nowTime" save.
                    if (GLOBAL.skills[i].bActive)
                    {
                        if (GLOBAL.skills[i].bCooldown)
                        {
                            // A skill already in cooldown whose remaining time falls below zero is
                            // cleared completely.
                            GLOBAL.skills[i].fCooltime -= (float)(DateTime.Now - GLOBAL.nowTime).TotalSeconds;
                            if (GLOBAL.skills[i].fCooltime < 0)
                            {
                                GLOBAL.skills[i].bCooldown = false;
                                GLOBAL.skills[i].bActive = false;
                            }
                        }
                        else
                        {
                            // An active skill not yet in cooldown has its active time reduced
                            // first; if that runs out, the leftover is carried into the cooldown
                            // phase.
                            GLOBAL.skills[i].fCooltime -= (float)(DateTime.Now - GLOBAL.nowTime).TotalSeconds;
                            if (GLOBAL.skills[i].fCooltime < 0)
                            {
                                // Worked example: 10 seconds of active time left and 30 seconds
                                // elapsed give -20; adding a 60 second cooldown gives 40, so the
                                // skill comes back in cooldown with 40 seconds left. If the sum is
                                // still below zero, the cooldown has passed as well.
                                GLOBAL.skills[i].fCooltime += DEFINE.fSkillCoolTime[i];
                                if (GLOBAL.skills[i].fCooltime < 0)
                                {
                                    GLOBAL.skills[i].bCooldown = false;
                                    GLOBAL.skills[i].bActive = false;
                                }
                                else
                                {
                                    GLOBAL.skills[i].bCooldown = true;
                                }

                            }
                        }
                    }
                    else
                    {
                        // An inactive skill that still carries a cooldown flag is reset to zero
                        // time with both flags off.
                        if (GLOBAL.skills[i].bCooldown)
                        {
                            GLOBAL.skills[i].fCooltime = 0;
                            GLOBAL.skills[i].bCooldown = false;
                            GLOBAL.skills[i].bActive = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 모든 근육데이타를 저장한다.
        /// </summary>
        public void SaveMuscles()
        {
            // Writes all 9 muscles; LoadData reads them back under the same "MuscleStat" + index
            // keys.
            for (int i = 0; i < 9; i++)
            {
                ES2.Save<BaseStat>(GLOBAL.MuscleStat[i], "MuscleStat" + i);
            }
        }

        /// <summary>
        /// 근육데이타를 저장한다.
        /// </summary>
        public void SaveMuscle(int i)
        {
            // Writes a single muscle by index; the index must be 0 to 8 to fit GLOBAL.MuscleStat.
            ES2.Save<BaseStat>(GLOBAL.MuscleStat[i], "MuscleStat" + i);
        }

        /// <summary>
        /// 멘탈 퍼스널 트래이닝 데이타를 저장한다.
        /// </summary>
        public void SaveMental()
        {
            // Touch energy is saved together with the mental stat because SetMental derives it
            // from that stat.
            ES2.Save<BaseStat>(GLOBAL.MentalStat, "MentalStat");
            ES2.Save<T_BigInteger>(GLOBAL.TouchEnergy, "TouchEnergy");
        }

        /// <summary>
        /// 현재 직업을 저장한다.
        /// </summary>
        public void SaveJob()
        {
            // Saves all 20 job unlock flags, the current job as an int, and the waiting money.
            for (int i = 0; i < 20; i++)
            {
                ES2.Save<bool>(GLOBAL.bJobUnlock[i], "bJobUnlock" + i);
            }

            ES2.Save<int>((int)GLOBAL.MyJob, "MyJob");
            ES2.Save<T_BigInteger>(GLOBAL.WaitMoney, "WaitMoney");
        }

        /// <summary>
        /// 스킬을 저장한다.
        /// </summary>
        /// <param name="i"></param>
        public void SaveSkill(int i)
        {
            // Also saves the current time, which SetSkill later uses as the base for elapsed time
            // on the next load.
            ES2.Save<BaseSkillStat>(GLOBAL.skills[i], "skills" + i);
            SaveTime();
        }

        /// <summary>
        /// 모든 스킬을 저장한다.
        /// </summary>
        public void SaveSkills()
        {
            for (int i = 0; i < 4; i++)
            {
                ES2.Save<BaseSkillStat>(GLOBAL.skills[i], "skills" + i);
            }
            SaveTime();
        }

        /// <summary>
        /// 날짜만 저장
        /// </summary>
        public void SaveTime()
        {
            // "nowTime" is loaded into GLOBAL.nowTime and is the reference point for the skill
            // cooldown catch-up.
            ES2.Save<DateTime>(DateTime.Now, "nowTime");
        }

        /// <summary>
        /// 돈을 데이타를 저장한다.
        /// </summary>
        public void SaveMoney()
        {
            ES2.Save<T_BigInteger>(GLOBAL.fMoney, "fMoney");
        }

        /// <summary>
        /// 쥬얼 데이타를 저장한다.
        /// </summary>
        public void SaveJewel()
        {
            ES2.Save<int>(GLOBAL.iJewel, "iJewel");
            ES2.Save<int>(GLOBAL.iAdTimes, "iAdTimes");
        }

        /// <summary>
        /// 에너지 데이타를 저장한다.
        /// </summary>
        public void SaveEnergy()
        {
            // These keys are written here, while LoadData rebuilds GLOBAL.iMusclePoint from the
            // muscle levels in SetMuscleStat.
            ES2.Save<T_BigInteger>(GLOBAL.iMusclePoint, "iMusclePoint");
            ES2.Save<T_BigInteger>(GLOBAL.fEnergy, "fEnergy");
        }

        /// <summary>
        /// 예상 보상을 저장한다.
        /// </summary>
        public void SaveWaitEnergy()
        {
            // LoadData also rebuilds GLOBAL.WaitEnergy by summing muscle stats rather than reading
            // this key.
            ES2.Save<T_BigInteger>(GLOBAL.WaitEnergy, "WaitEnergy");
        }
        /// <summary>
        /// 튜토리얼을 저장한다
        /// </summary>

        public void SaveTuto()
        {
            // Tutorial progress is three indexes plus 12 step flags, the same count LoadData
            // reads.
            ES2.Save<bool>(GLOBAL.bTutoCompleted, "bTutoCompleted");
            ES2.Save<int>(GLOBAL.tutoIdx, "tutoIdx");
            ES2.Save<int>(GLOBAL.tutoIdx1, "tutoIdx1");
            ES2.Save<int>(GLOBAL.tutoIdx2, "tutoIdx2");

            for (int i = 0; i < 12; i++)
            {
                ES2.Save<bool>(GLOBAL.bTutoProcess[i], "bTutoProcess" + i);
            }
        }

        /// <summary>
        /// 집, 탈것을 저장한다.
        /// </summary>
        public void SaveHome()
        {
            // Saves the selected background and vehicle, every home and vehicle unlock flag, and
            // the waiting money and touch energy.
            ES2.Save<int>(GLOBAL.iSelectBG, "iSelectBG");
            ES2.Save<int>(GLOBAL.iSelectVehicle, "iSelectVehicle");

            for (int i = 0; i < DEFINE.MAX_HOME; i++)
            {
                ES2.Save<bool>(GLOBAL.bHomeUnlock[i], "bHomeUnlock" + i);
            }

            for (int i = 0; i < DEFINE.MAX_VEHICLE; i++)
            {
                ES2.Save<bool>(GLOBAL.bVehicleUnlock[i], "bVehicleUnlock" + i);
            }

            ES2.Save<T_BigInteger>(GLOBAL.WaitMoney, "WaitMoney");
            ES2.Save<T_BigInteger>(GLOBAL.TouchEnergy, "TouchEnergy");
        }

        /// <summary>
        /// 업적 데이타를 저장한다.
        /// </summary>
        public void SaveAchiveAll()
        {
            // Saves progress and level for all 22 achievements as pairs under matching index keys.
            for (int i = 0; i < 22; i++)
            {
                ES2.Save<T_BigInteger>(GLOBAL.AchiveData[i], "AchiveData" + i);
                ES2.Save<int>(GLOBAL.AchiveLv[i], "AchiveLv" + i);
            }
        }

        /// <summary>
        /// 업적 데이타를 저장한다.
        /// </summary>
        public void SaveAchive(int i)
        {
            // Writes only the progress value for one achievement; its level is written by
            // SaveAchiveAll.
            ES2.Save<T_BigInteger>(GLOBAL.AchiveData[i], "AchiveData" + i);
        }
        /// <summary>
        /// 모든 데이타를 저장한다.
        /// </summary>
        public void SaveData()
        {

            // Sets the full-save marker and writes bFirst as false, so the next LoadData reads
            // this as a continuing game.
            ES2.Save<bool>(true, "GAMESAVEDATA");
            ES2.Save<bool>(false, "bFirst");
            // Each call writes its own keys independently, so their order does not change what is
            // stored.
            SaveMuscles();
            SaveJob();
            SaveMental();
            SaveSkills();
            SaveDaily();

            SaveJewel();
            SaveEnergy();
            SaveMoney();
            SaveWaitEnergy();
            SaveTuto();
            SaveHome();
            SaveAchiveAll();

            SaveRewardTime();
            SaveMiniTime();
            // Also saves "tRewardTime" as now, which restarts the offline reward timer measured by
            // LoadRewardTime.
            SaveSkinColor();
        }

        //컬러정보
        public void SaveSkinColor()
        {
            ES2.Save<int>(GLOBAL.iSkinColorIdx, "iSkinColorIdx");
            ES2.Save<int>(GLOBAL.iHairColorIdx, "iHairColorIdx");
        }

        /// <summary>
        /// Notifications default to on and not yet set when no keys are stored.
        /// </summary>
        public void LoadPushNoti()
        {
            GLOBAL.bNoti = ES2.Exists("bNoti") ? ES2.Load<bool>("bNoti") : true;
            GLOBAL.bNotiSet = ES2.Exists("bNotiSet") ? ES2.Load<bool>("bNotiSet") : false;
        }

        public void SavePushNoti()
        {
            ES2.Save<bool>(GLOBAL.bNoti, "bNoti");
            ES2.Save<bool>(GLOBAL.bNotiSet, "bNotiSet");
        }

        // save Mini time
        public void SaveMiniTime()
        {
            // Writes the end time and play flag of every mini game; GetMiniCheck and ResetMiniGame
            // call it after changing any slot.
            for (int i = 0; i < DEFINE.MINI_MAX; i++)
            {
                ES2.Save<DateTime>(GLOBAL.tMiniTime[i], "tMiniTime" + i);
                ES2.Save<bool>(GLOBAL.bPlayMini[i], "bPlayMini" + i);
            }
        }

        // set Double Income
        public void SetDoubleIncome()
        {
            // Adds four hours of double income: on top of the existing end time while time
            // remains, otherwise from now. For example, with one hour left the new end is five
            // hours away.
            GLOBAL.tPlayDoubleIncome = true;
            // Relies on lDoubleIncomeLeftTime being current, which LoadData and
            // GetDoubleIncomeCheck keep up to date.
            if (GLOBAL.lDoubleIncomeLeftTime > 0)
            {
                GLOBAL.tDoubleIncomeTime = GLOBAL.tDoubleIncomeTime.AddHours(4);
            }
            else
            {
                GLOBAL.tDoubleIncomeTime = DateTime.Now.AddHours(4);
            }
            // Remaining seconds are recomputed from the new end time, and the end time and flag
            // are then persisted.
            GLOBAL.lDoubleIncomeLeftTime = (long)((GLOBAL.tDoubleIncomeTime) - DateTime.Now).TotalSeconds;

            SaveDoubleIncome();
        }

        // save Double Income
        public void SaveDoubleIncome()
        {
            // Only the end time and flag are stored; the remaining seconds are always derived
            // again from them.
            ES2.Save<DateTime>(GLOBAL.tDoubleIncomeTime, "tDoubleIncomeTime");
            ES2.Save<bool>(GLOBAL.tPlayDoubleIncome, "tPlayDoubleIncome");
        }

        //save Muscle Level Up ADTime
        public void SaveMuscleLevelUpADTime(int index)
        {
            // Keeps the in-memory copy and the saved key in step for that muscle's ad timestamp.
            GLOBAL.tMuscleLevelUpAdTime[index] = DateTime.Now;
            ES2.Save<DateTime>(DateTime.Now, "tMuscleLevelUpAdTime" + index);
        }

        //get Muscle Level Up ADTime
        public DateTime GetMuscleLevelUpADTime(int index)
        {
            return GLOBAL.tMuscleLevelUpAdTime[index];
        }

        //save last dt of ad time muscle level up
        public void SaveLastMuscleLevelUpAdTime()
        {
            GLOBAL.lastMuscleLevelUpAdTime = DateTime.Now;
            ES2.Save<DateTime>(DateTime.Now, "lastMuscleLevelUpAdTime");
        }

        //get last dt of ad time muscle level up
        public DateTime GetLastMuscleLevelUpAdTime()
        {
            return GLOBAL.lastMuscleLevelUpAdTime;
        }

        //save day ad time muscle level up
        public void SaveDayMuscleLevelUpAdTimes(int num)
        {
            // Replaces the daily count with the given number instead of adding to it.
            GLOBAL.DayMuscleLevelUpAdTimes = num;
            ES2.Save<int>(GLOBAL.DayMuscleLevelUpAdTimes, "DayMuscleLevelUpAdTimes");
        }

        //get day ad time muscle level up
        public int GetDayMuscleLevelUpAdTimes()
        {
            return GLOBAL.DayMuscleLevelUpAdTimes;
        }

        //save Muscle Level Up Times
        public void SaveMuscleLevelUpTimes()
        {
            // Adds one to the level-up count and writes the new total.
            GLOBAL.MuscleLevelUpTimes++;
            ES2.Save<int>(GLOBAL.MuscleLevelUpTimes, "MuscleLevelUpTimes");
        }

        //get Muscle Level Up Times
        public int GetMuscleLevelUpTimes()
        {
            return GLOBAL.MuscleLevelUpTimes;
        }

        //save last dt of ad time reward level up
        public void SaveLastRewardLevelUpAdTime()
        {
            GLOBAL.lastRewardLevelUpAdTime = DateTime.Now;
            ES2.Save<DateTime>(DateTime.Now, "lastRewardLevelUpAdTime");
        }

        //get last dt of ad time reward level up
        public DateTime GetLastRewardLevelUpAdTime()
        {
            return GLOBAL.lastRewardLevelUpAdTime;
        }

        //save day ad time reward level up
        public void SaveDayRewardLevelUpTimes(int num)
        {
            GLOBAL.DayRewardLevelUpAdTimes = num;
            ES2.Save<int>(GLOBAL.DayRewardLevelUpAdTimes, "DayRewardLevelUpAdTimes");
        }

        //get day ad time reward level up
        public int GetDayRewardLevelUpTimes()
        {
            return GLOBAL.DayRewardLevelUpAdTimes;
        }

        // load Double Income Time
        public void GetDoubleIncomeCheck()
        {
            // Refreshes the remaining seconds only while the bonus is running and turns it off
            // once none remain; it does not save the change.
            if (GLOBAL.tPlayDoubleIncome)
            {
                GLOBAL.lDoubleIncomeLeftTime = (long)((GLOBAL.tDoubleIncomeTime) - DateTime.Now).TotalSeconds;

                if (GLOBAL.lDoubleIncomeLeftTime <= 0)
                {
                    GLOBAL.tPlayDoubleIncome = false;
                }
            }
        }

        // load Mini Time
        public void LoadMiniTime()
        {
            for (int i = 0; i < DEFINE.MINI_MAX; i++)
            {
                GetMiniCheck(i);
            }
        }

        // Mini Time
        public void GetMiniCheck(int type)
        {
            // Only a locked game is checked; its remaining seconds are its end time minus now.
            if (!GLOBAL.bPlayMini[type])
            {
                GLOBAL.lMiniLeftTime[type] = (long)(GLOBAL.tMiniTime[type] - DateTime.Now).TotalSeconds;

                if (GLOBAL.lMiniLeftTime[type] <= 0)
                {
                    GLOBAL.bPlayMini[type] = true;
                    // Unlocking saves every mini-game slot, not just this one.
                    SaveMiniTime();
                }
            }
        }

        // Reset Mini time
        public void ResetMiniGame(int type)
        {
            // Unlocks the game at once by setting its end time to now and its remaining time to
            // zero, then saves.
            GLOBAL.tMiniTime[type] = DateTime.Now;
            GLOBAL.lMiniLeftTime[type] = 0;
            GLOBAL.bPlayMini[type] = true;
            SaveMiniTime();
        }

        public void LoadRewardTime()
        {
            // Must run after LoadData, because the reward depends on GLOBAL.WaitEnergy, which
            // SetMuscleStat rebuilds there.
            GLOBAL.tRewardTime = ES2.Exists("tRewardTime") ? ES2.Load<DateTime>("tRewardTime") : DateTime.Now;
            // No reward is computed when the energy rate is zero, and in that case the reward time
            // is not reset either.
            if (GLOBAL.WaitEnergy != 0)
            {
                // Whole minutes since the last reward time, capped at 360, so at most six hours of
                // offline time are paid.
                long lTime = (long)(DateTime.Now - GLOBAL.tRewardTime).TotalMinutes;
                if (lTime > 360)
                {
                    lTime = 360;
                }
                Debug.Log("lTime:" + lTime);
                // Energy reward is minutes times the energy rate; for example 30 minutes at a rate
                // of 5 gives 150.
                GLOBAL.biRewardEnergy = lTime * GLOBAL.WaitEnergy;
                if (GLOBAL.WaitMoney != 0)
                {
                    // Money is paid per second of the capped time: minutes times 60 times the
                    // money rate, so 30 minutes at 2 gives 3600.
                    GLOBAL.biRewardMoney = lTime * GLOBAL.WaitMoney * 60;
                }
                else
                {
                    GLOBAL.biRewardMoney = 0;
                }
                Debug.Log("GLOBAL.biRewardCoin:" + GLOBAL.biRewardEnergy);
                Debug.Log("GLOBAL.biRewardMoney:" + GLOBAL.biRewardMoney);
                // The reward time is reset to now only when a reward is shown, so unpaid time
                // keeps adding up until the 360-minute cap.
                if (GLOBAL.biRewardEnergy > 0 || GLOBAL.biRewardMoney > 0)
                {
                    GLOBAL.bShowRewardPopup = true;
                    SaveRewardTime();
                }
            }
        }

        public void SaveRewardTime()
        {
            // Records now as the new start of the offline period that LoadRewardTime measures.
            ES2.Save<DateTime>(DateTime.Now, "tRewardTime");
        }
    }
}
