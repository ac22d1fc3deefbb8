/*
 * Holds process-wide static state that every manager reads and writes directly. It covers sound
 * and notification settings, input and popup flags, scene tracking, and energy and money as
 * T_BigInteger. It also holds muscle and mental stats, job, home and vehicle unlocks, skills,
 * rewards, daily and event rewards, achievements, tutorial progress, minigame state and ad timing.
 * Array fields start out null until something assigns them. The values are shared by all callers
 * and are not synchronised.
 */
using UnityEngine;

namespace ELNOVO.Global
{
	public class GLOBAL
	{

		public static int iDataVersion = 10200;


		public static bool bBGM = true;
		public static bool bSFX = true;
		public static bool bNoti = true;
		public static bool bNotiSet = false;
		public static bool bLoading;
		/// <summary>
		/// BackKeyMgr uses this flag to decide whether Escape hides the current popup or opens the
		/// quit popup.
		/// </summary>
		public static bool bPopupShow;
		public static bool bSlideShow;
		public static bool bSlideAni;
		public static string CurrentSceneName;
		/// <summary>
		/// BackKeyMgr ignores Escape while this is ordered before DEFINE.SCENE.GAME in the enum.
		/// </summary>
		public static DEFINE.SCENE CurrentSceneIdx;
		public static DEFINE.SCENE PreviousSceneIdx;
		/// <summary>
		/// Works as an input gate: BackKeyMgr does nothing when it is false, and clears it before
		/// hiding a popup.
		/// </summary>
		public static bool bTouch = true;
		public static string sResultData;
		public static bool bAdReady = false;
		public static Texture2D ScreenShot;
		public static int iIapIdx;

		public static string sLocale;

		/// <summary>
		/// Sent as "ClientGroup" with every AnalyticsMgr event.
		/// </summary>
		public static int iClientGroup;

		/// <summary>
		/// Logo sends the player to the INTRO scene while this is true and to GAME otherwise. Its
		/// default is true.
		/// </summary>
		public static bool bFirst = true;
		public static bool bFirstSession = false;
		public static bool bDailyRewardShow = true;


		/// <summary>
		/// Both values are sent as strings in the ad analytics event.
		/// </summary>
		public static T_BigInteger fEnergy;
		public static T_BigInteger fMoney;


		public static T_BigInteger TouchEnergy;
		public static T_BigInteger WaitEnergy;
		public static T_BigInteger WaitMoney;

		public static bool bEnergyStart;
		public static bool bMoneyStart;

		public static T_BigInteger iMusclePoint;
		public static T_BigInteger iMuscleUpCost;
		public static Prj.Data.BaseStat[] MuscleStat;
		/// <summary>
		/// Its iLevel is sent as "MentalLevel" in the ad analytics event.
		/// </summary>
		public static Prj.Data.BaseStat MentalStat;
		public static int iMentalLevel;
		public static DEFINE.JOB MyJob = DEFINE.JOB.NONE;
		public static bool[] bJobUnlock;
		public static int iSelectBG;
		public static bool[] bHomeUnlock;
		public static int iSelectVehicle;
		public static bool[] bVehicleUnlock;

		public static int iJewel;
		public static int iAdTimes;

		//Skill ---------------------------------

		public static bool bFever;
		public static float fFeverGauge;
		public static float fFeverTime;

		public static Prj.Data.BaseSkillStat[] skills;
		public static System.DateTime nowTime; //현재 시간 저장
		public static bool[] bUpgrade;



		//Reward --------------------------------
		public static System.DateTime tRewardTime;
		public static T_BigInteger biRewardMoney;
		public static T_BigInteger biRewardEnergy;
		public static bool bShowRewardPopup;

		public static bool bCrossPromo = true;

		//Daily Coin---------------------
		public static T_BigInteger biDailyCoin;
		public static int iRewardDay;
		public static int iRewardAllDay;
		public static string sNowdate;
		public static int iEvtRewardDay;
		public static bool bEvtDailyRewardShow;
		public static string sEvtNowdate;
		public static int iEvtRewardDay2;
		public static bool bEvtDailyRewardShow2;
		public static string sEvtNowdate2;

		// Achive--------------------------------
		public static T_BigInteger[] AchiveData;
		public static int[] AchiveLv;

		// Tuto
		public static bool bTuto = false;
		public static bool bTutoCompleted = false;
		public static bool[] bTutoProcess;
		public static int tutoIdx;
		public static int tutoIdx1;
		public static int tutoIdx2;

		// minigame
		public static int iSelectMiniType;
		public static T_BigInteger miniScore;
		public static int miniJewel;
		public static bool bMiniStart;
		public static System.DateTime[] tMiniTime;
		public static long[] lMiniLeftTime;
		public static bool[] bPlayMini;

		/// <summary>
		/// Logo polls this every 0.1 seconds and leaves the logo scene only once it is true.
		/// </summary>
		public static bool bLoadEnd;

		public static Texture2D tFace;
		public static bool bFaceHave;

		public static string[] sPrice;

		public static bool bShowInterstitial;

		//광고 시간
		public static System.DateTime[] tMuscleLevelUpAdTime;
		public static System.DateTime lastMuscleLevelUpAdTime;
		public static int DayMuscleLevelUpAdTimes;
		public static int MuscleLevelUpTimes;
		public static System.DateTime lastRewardLevelUpAdTime;
		public static int DayRewardLevelUpAdTimes;
		public static System.DateTime tDoubleIncomeTime;
		public static long lDoubleIncomeLeftTime;
		public static bool tPlayDoubleIncome;
		public static int InterstitialCnt;

		//피부색
		public static int iSkinColorIdx;
		//머리색
		public static int iHairColorIdx;
	}
}
