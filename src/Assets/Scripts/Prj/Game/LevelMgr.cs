/*
 * Applies upgrades to the shared GLOBAL state: mental level, muscle level, skill level and job
 * choice. Each method takes its cost from energy or money, raises the stat and refreshes the point
 * display or matching slide. It then reports the change to Analytics, and all but the skill method
 * store achievement values. Muscle and job changes alter income rates, so they call GameMgr's
 * StartGetEnergy or StartGetMoney to begin the income loop if it is not yet running.
 */
using UnityEngine;
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Slide;
using Prj.Popup;
using ELNOVO.Platform;

namespace Prj.Game
{
	public class LevelMgr : MonoBehaviour
	{
		public static LevelMgr Inst;

		void Awake()
		{
			Inst = this;
		}

		/// <summary>
		/// Cost starts at 60 and grows by 80 percent per muscle point: 60 with no points, 60 + 48 =
		/// 108 after one.
		/// </summary>
		void SetMuscleLevelCost()
		{
			GLOBAL.iMuscleUpCost = 60;
			for(int i = 0; i < GLOBAL.iMusclePoint; i++)
			{
				GLOBAL.iMuscleUpCost = GLOBAL.iMuscleUpCost + (GLOBAL.iMuscleUpCost * 80 / 100);
			}
		}

		// Update is called once per frame
		void Update ()
		{
		}

		public void LevelUpMental()
		{
			SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP1);

			GLOBAL.MentalStat.iLevel++;
			GLOBAL.fEnergy -= GLOBAL.MentalStat.fLevelUpCost;
			// New touch energy is the current stat plus the per-level gain, e.g. 5 + 2 = 7. It is
			// written back as the current stat so the next level-up builds on it.
			GLOBAL.TouchEnergy = GLOBAL.MentalStat.fPlusStat + GLOBAL.MentalStat.fCurStat;
			GLOBAL.MentalStat.fCurStat = GLOBAL.TouchEnergy;

			UI.UiMgr.Inst.SetMusclePoint();
			SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_MENTAL].GetComponent<BaseSlide>().SetDisplay();

			Analytics.Inst.onMentalLevelUp(GLOBAL.MentalStat.iLevel);

			//Save long-term achivement data
			GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.MENTAL_LEVEL] = GLOBAL.MentalStat.iLevel;
			DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.MENTAL_LEVEL);
		}

		public void LevelUpMuscle(DEFINE.MUSCLE_UP muscleType, bool isCostEnergy = true)
        {
            GLOBAL.MuscleStat[(int)muscleType].iLevel++;

            //技能CHEAT用代码
            if (isCostEnergy == true)
            {
                SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP2);
                GLOBAL.fEnergy -= GLOBAL.MuscleStat[(int)muscleType].fLevelUpCost;
            }

            // The character is updated before the gain is applied; fPlusStat is added both to the
            // muscle's stat and to the passive energy rate.
            Game.CharacterMgr.Inst.MuscleLevelUp(muscleType, false);

            GLOBAL.MuscleStat[(int)muscleType].fCurStat += GLOBAL.MuscleStat[(int)muscleType].fPlusStat;
            GLOBAL.WaitEnergy += GLOBAL.MuscleStat[(int)muscleType].fPlusStat;
            GLOBAL.iMusclePoint++;

            UI.UiMgr.Inst.SetMusclePoint();

            SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_MUSCLE].GetComponent<BaseSlide>().SetDisplay();

            GameMgr.Inst.StartGetEnergy();

            Analytics.Inst.onMuscleLevelUp((int)muscleType, GLOBAL.MuscleStat[(int)muscleType].iLevel);

            //Save long-term achivement data
            GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.MUSCLE_POINT] = GLOBAL.iMusclePoint;
            GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.ENERGY_PER_SEC] = GLOBAL.WaitEnergy;
            // Per-muscle achievements sit in consecutive slots starting at CHEST, indexed by the
            // muscle enum value.
            GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.CHEST + (int)muscleType] = GLOBAL.MuscleStat [(int)muscleType].iLevel;
            DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.MUSCLE_POINT);
            DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.ENERGY_PER_SEC);
            DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.CHEST + (int)muscleType);
        }

        public void LevelUpSkill(DEFINE.SKILL skillType)
		{
			SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP1);

			// The price is read with the level before it rises, so a level-1 skill pays
			// SkillPrice[0]; levels must start at 1.
			GLOBAL.fMoney -= DEFINE.SkillPrice[GLOBAL.skills[(int)skillType].iLevel - 1];
			GLOBAL.skills[(int)skillType].iLevel++;

			SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_MENTAL].GetComponent<BaseSlide>().SetDisplay();

			Analytics.Inst.onSkillLevelUp((int)skillType, GLOBAL.skills[(int)skillType].iLevel);
		}

		public void SelectJob(DEFINE.JOB jobType)
		{
			SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP3);

			GLOBAL.MyJob = jobType;

			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_NEWJOB);

			GLOBAL.WaitMoney = DEFINE.iJobEarnMoney[(int)GLOBAL.MyJob];
            GLOBAL.bJobUnlock[(int)jobType] = true;
			UI.UiMgr.Inst.SetMusclePoint();

			GameMgr.Inst.StartGetMoney();

			Analytics.Inst.onJobSelect((int)jobType);

            int job_count = 0;
            // Counts unlocked jobs among the first 20 entries, so reselecting an unlocked job
            // leaves the count unchanged.
            for (int i = 0; i < 20; i++)
            {
                if (GLOBAL.bJobUnlock[i] == true)
                {
                    job_count++;
                }
            }

			//Save long-term achivement data
            GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.JOB] = job_count;
			GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.MONEY_PER_SEC] = GLOBAL.WaitMoney;
            DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.JOB);
			DataMgr.Inst.SaveAchive ((int)DEFINE.ACHIVEMENT.MONEY_PER_SEC);
		}
	}
}
