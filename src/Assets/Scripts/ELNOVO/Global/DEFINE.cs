/*
 * Holds the game's fixed tuning data as public static tables in one class: scene and popup names,
 * muscle growth bounds, job, home, vehicle, skill, ad and achievement values, and job text in
 * eight languages. Most enums pair with one or more parallel arrays whose index is the enum's
 * integer value, so adding or reordering an enum member needs the same change in every matching
 * array. The class has no methods. Other code reads these fields directly, and because none is
 * const or readonly, a write to any of them is seen by every later reader.
 */
using UnityEngine;

namespace ELNOVO.Global
{
	/// <summary>
	/// Not declared static, yet it holds only static members, so everything is reached through the
	/// type name and no instance is needed.
	/// </summary>
	public class DEFINE
	{

		public static int APP_VERSION_ANDROID = 10200;

		//Scene --------------------------------

		public enum SCENE
		{
			/// <summary>
			/// Members carry no explicit values, so FIRST is 0 and each member's integer value is
			/// its index into SCENE_NAME; e.g. GAME = 2 selects "Game".
			/// </summary>
			FIRST,
			INTRO,
			GAME,
			MINI1,
			MINI2,
			MINI3,
			MINI4,
			/// <summary>
			/// NONE is 7, but SCENE_NAME has only seven elements (0 to 6), so
			/// SCENE_NAME[(int)SCENE.NONE] throws IndexOutOfRangeException; test for NONE before
			/// looking up a name.
			/// </summary>
			NONE
		}

		/// <summary>
		/// Names are matched to SCENE by position only, so a new scene placed before NONE needs its
		/// name inserted at the same index here.
		/// </summary>
		public static string[] SCENE_NAME =
		{
			"Logo",
			"Intro",
			"Game",
			"Mini1",
			"Mini2",
			"Mini3",
			"Mini4"
		};

		//Popup --------------------------------

		public enum POPUP
		{
			/// <summary>
			/// Starts at 0 with no explicit values, so each member's position in the list is its
			/// index into POPUP_NAME.
			/// </summary>
			POPUP_CONFIG,
			POPUP_QUIT,
			POPUP_ACHIVEMENT,
			/// <summary>
			/// The entry at this position in POPUP_NAME is "PopupLogin", not a name built from the
			/// member's own name, so prefab names cannot be predicted from member names; only the
			/// position links them.
			/// </summary>
			POPUP_REWARD,
			POPUP_DAILY,
			POPUP_DAILYBONUS_EVENT,
			POPUP_DAILYBONUS_EVENT2,
			POPUP_SKILLUNLOCK,
			POPUP_NEWJOB,
			POPUP_AD,
			POPUP_AD_REWARD,
			POPUP_ADRMB,
			POPUP_DOUBLEINCOME,
			POPUP_REWARD_LEVELUP,
			POPUP_LEVELUP_RESULT,
			POPUP_MINIGAME,
			POPUP_MINI_TUTORIAL,
			POPUP_MINI_TUTORIAL01,
			POPUP_MINI_TUTORIAL02,
			POPUP_MINI_TUTORIAL03,
			POPUP_MINI_REWARD,
			POPUP_PVP_TUTORIAL,
			POPUP_SKIN,
			POPUP_SHARE,
			POPUP_PHOTO,
			/// <summary>
			/// Last of 26 members (value 25); POPUP_NAME also has 26 entries, and the two lists
			/// must keep the same length and order.
			/// </summary>
			POPUP_SALE
		}

		/// <summary>
		/// Entries are bare prefab names; if one is passed to Utils.LoadPopupPrefab, it is prefixed
		/// with "Popup/" and loaded from Resources, e.g. POPUP_SKIN = 22 gives "Popup/PopupSkin".
		/// </summary>
		public static string[] POPUP_NAME =
		{
			"PopupConfig",
			"PopupQuit",
			"PopupAchivement",
			"PopupLogin",
			"PopupDailybonus",
			"PopupDailyEvtbonus",
			"PopupDailyEvtbonus2",
			"PopupSkillunlock",
			"PopupJobunlock",
			"PopupAd",
			"PopupAdReward",
			"PopupADRmb",
			"PopupDoubleIncome",
			"PopupRewardLevelUp",
			"PopupLevelUpResult",
			"PopupMinigame",
			"PopupMiniTuto",
			"PopupMiniTuto01",
			"PopupMiniTuto02",
			"PopupMiniTuto03",
			"PopupMiniResult",
			"PopupPvpTuto",
			"PopupSkin",
			"PopupShare",
			"PopupPhoto",
			"PopupSale"
		};

		/// <summary>
		/// Lies 2000 units below the origin on y, while POPUP_STARTPOS is the origin itself.
		/// </summary>
		public static Vector3 STARTPOS = new Vector3(0.0f, -2000.0f, 0.0f);
		public static Vector3 POPUP_STARTPOS = new Vector3(0.0f, 0.0f, 0.0f);
		public static float POPUP_SCALE_MIN = 0.8f;
		public static float POPUP_SCALE_MAX = 1.0f;
		public static float POPUP_PUNCH_SCALE = 0.1f;
		public static float POPUP_ANI_TIME = 0.15f;
		public static float POPUP_ANI_TIME2 = 0.2f;

		//Slide --------------------------------

		public enum SLIDE
		{
			/// <summary>
			/// At -1, NONE sits outside 0 to 4, so it can mark that no slide is open without
			/// matching any menu index; guard it before using a slide as an index.
			/// </summary>
			NONE = -1,
			/// <summary>
			/// Values 0 to 4 equal the MENU values with the same suffix, so a cast between SLIDE
			/// and MENU keeps the meaning, e.g. (MENU)SLIDE.SLIDE_JOB is MENU_JOB = 2.
			/// </summary>
			SLIDE_MENTAL = 0,
			SLIDE_MUSCLE = 1,
			SLIDE_JOB = 2,
			SLIDE_HOME = 3,
			SLIDE_SHOP = 4
		}

		public enum MENU
		{
			MENU_MENTAL = 0,
			MENU_MUSCLE = 1,
			MENU_JOB = 2,
			MENU_HOME = 3,
			MENU_SHOP = 4
		}

		public static float SLIDE_IN_TIME = 0.3f;
		/// <summary>
		/// SLIDE_STARTPOS and SLIDE_ANI_ENDPOS differ only in y, going from -580 to -70, a rise of
		/// 510 units, with SLIDE_IN_TIME set to 0.3.
		/// </summary>
		public static Vector3 SLIDE_STARTPOS = new Vector3(0.0f, -580.0f, 0.0f);
		public static Vector3 SLIDE_ANI_ENDPOS = new Vector3(0.0f, -70.0f, 0.0f);

		//Muscle -------------------------------

		public static int MAX_LEVEL = 100;

		/// <summary>
		/// Nine trainable groups numbered 0 to 8. ACHIVEMENT.CHEST through ACHIVEMENT.LEG_LOWER
		/// list the same groups in the same order at 13 to 21, so the achievement value is the
		/// MUSCLE_UP value plus 13, e.g. HIP = 6 gives ACHIVEMENT.HIP = 19.
		/// </summary>
		public enum MUSCLE_UP
		{
			CHEST = 0,
			SHOULDER = 1,
			LATISSIMUS = 2,
			ABS = 3,
			ARM_UPPER = 4,
			ARM_LOWER = 5,
			HIP = 6,
			LEG_UPPER = 7,
			LEG_LOWER = 8
		}

		public enum MUSCLE
		{
			/// <summary>
			/// Thirty-four parts, 0 to 33, in left/right pairs: each even value is a left part and
			/// the next odd value is its right twin, e.g. CHESTL = 2 and CHESTR = 3.
			/// </summary>
			NECK_L = 0,
			NECK_R,
			CHESTL,
			CHESTR,
			HANDL,
			HANDR,
			ELBOWL,
			ELBOWR,
			ARM_LOWERL,
			ARM_LOWERR,
			ARM_UPPERL,
			ARM_UPPERR,
			SHOULDERL,
			SHOULDERR,
			STOMACHL,
			STOMACHR,
			HIPL,
			HIPR,
			ABSL_00,
			ABSR_00,
			ABSL_01,
			ABSR_01,
			ABSL_02,
			ABSR_02,
			FOOTL,
			FOOTR,
			KNEEL,
			KNEER,
			LEG_LOWERL,
			LEG_LOWERR,
			LEG_UPPERL,
			LEG_UPPERR,
			PANTSL,
			/// <summary>
			/// PANTSR = 33 is last. MUSCLE_POSITION_MIN and MUSCLE_POSITION_MAX hold one entry per
			/// part (34 each), while the two scale tables hold one entry per pair (17 each).
			/// </summary>
			PANTSR
		}

		/// <summary>
		/// NONE is 0, the default value of the enum, so a field of this type that was never
		/// assigned reads as NONE.
		/// </summary>
		public enum LEVELUP_TYPE
		{
			NONE,
			SCALE,
			POSITION,
			/// <summary>
			/// BOTH = 3 is numerically SCALE (1) combined with POSITION (2) by bitwise OR, although
			/// the enum is not marked [Flags].
			/// </summary>
			BOTH
		}

		//근육 성장 : 5레벨마다 펌핑, MAX_LEVEL 에서 최대치
		public static int PUMP_LEVEL = 5;
		/// <summary>
		/// With PUMP_LEVEL 5 and MAX_LEVEL 100, there are 100 / 5 = 20 pump steps up to the top
		/// level. The two percentage tables below have 101 entries each, one for every level from 0
		/// through MAX_LEVEL, so a level is its own index. Under the formula written above the cost
		/// table, a cost of 100 with entry -40 becomes 100 * 2 + 100 * -40 / 100 = 160, and the 0
		/// entries at levels 0 and 1 give a plain doubling.
		/// </summary>
		public static int PUMP_AMOUNT = 20;

		//레벨업 비용 증가율 (%) : 비용 = 비용 * 2 + 비용 * 값 / 100
		public static int[] iMuscleCostVar =
		{
			0, 0, -40, -40, -40, -50, -50, -50, -50, -50,
			-70, -70, -70, -70, -70, -70, -70, -70, -70, -70,
			-80, -80, -80, -80, -80, -80, -80, -80, -80, -80,
			-80, -80, -80, -80, -80, -80, -80, -80, -80, -80,
			-85, -85, -85, -85, -85, -85, -85, -85, -85, -85,
			-85, -85, -85, -85, -85, -85, -85, -85, -85, -85,
			-85, -85, -85, -85, -85, -85, -85, -85, -85, -85,
			-87, -87, -87, -87, -87, -87, -87, -87, -87, -87,
			-87, -87, -87, -87, -87, -87, -87, -87, -87, -87,
			-87, -87, -87, -87, -87, -87, -87, -87, -87, -87,
			-87
		};

		//초당 에너지 증가율 (%)
		public static int[] iMuscleEpcVar =
		{
			0, 0, 100, 100, 100, 60, 60, 60, 60, 60,
			35, 35, 35, 35, 35, 35, 35, 35, 35, 35,
			20, 20, 20, 20, 20, 20, 20, 20, 20, 20,
			20, 20, 20, 20, 20, 20, 20, 20, 20, 20,
			15, 15, 15, 15, 15, 15, 15, 15, 15, 15,
			15, 15, 15, 15, 15, 15, 15, 15, 15, 15,
			15, 15, 15, 15, 15, 15, 15, 15, 15, 15,
			12, 12, 12, 12, 12, 12, 12, 12, 12, 12,
			12, 12, 12, 12, 12, 12, 12, 12, 12, 12,
			12, 12, 12, 12, 12, 12, 12, 12, 12, 12,
			12
		};

		/// <summary>
		/// One row per left/right pair of MUSCLE, 17 rows, so a part's row is its MUSCLE value
		/// divided by 2 using integer division, e.g. ARM_UPPERR = 11 gives row 5, ARM_UPPER. Every
		/// minimum here is (1, 1, 1).
		/// </summary>
		public static Vector3[] MUSCLE_SCALE_MIN =
		{
			new Vector3(1.0f, 1.0f, 1.0f),	// NECK
			new Vector3(1.0f, 1.0f, 1.0f),	// CHEST
			new Vector3(1.0f, 1.0f, 1.0f),	// HAND
			new Vector3(1.0f, 1.0f, 1.0f),	// ELBOW
			new Vector3(1.0f, 1.0f, 1.0f),	// ARM_LOWER
			new Vector3(1.0f, 1.0f, 1.0f),	// ARM_UPPER
			new Vector3(1.0f, 1.0f, 1.0f),	// SHOULDER
			new Vector3(1.0f, 1.0f, 1.0f),	// STOMACH
			new Vector3(1.0f, 1.0f, 1.0f),	// HIP
			new Vector3(1.0f, 1.0f, 1.0f),	// ABS_00
			new Vector3(1.0f, 1.0f, 1.0f),	// ABS_01
			new Vector3(1.0f, 1.0f, 1.0f),	// ABS_02
			new Vector3(1.0f, 1.0f, 1.0f),	// FOOT
			new Vector3(1.0f, 1.0f, 1.0f),	// KNEE
			new Vector3(1.0f, 1.0f, 1.0f),	// LEG_LOWER
			new Vector3(1.0f, 1.0f, 1.0f),	// LEG_UPPER
			new Vector3(1.0f, 1.0f, 1.0f)	// PANTS
		};

		/// <summary>
		/// Upper scale bound per pair, in the same row order as MUSCLE_SCALE_MIN. In every row x is
		/// at least y and z stays 1. A linear blend halfway from the minimum for ARM_UPPER would
		/// give (1.35, 1.175, 1).
		/// </summary>
		public static Vector3[] MUSCLE_SCALE_MAX =
		{
			new Vector3(1.6f, 1.2f, 1.0f),	// NECK
			new Vector3(1.45f, 1.35f, 1.0f),	// CHEST
			new Vector3(1.3f, 1.3f, 1.0f),	// HAND
			new Vector3(1.25f, 1.25f, 1.0f),	// ELBOW
			new Vector3(1.6f, 1.3f, 1.0f),	// ARM_LOWER
			new Vector3(1.7f, 1.35f, 1.0f),	// ARM_UPPER
			new Vector3(1.6f, 1.5f, 1.0f),	// SHOULDER
			new Vector3(1.4f, 1.2f, 1.0f),	// STOMACH
			new Vector3(1.35f, 1.25f, 1.0f),	// HIP
			new Vector3(1.2f, 1.2f, 1.0f),	// ABS_00
			new Vector3(1.2f, 1.2f, 1.0f),	// ABS_01
			new Vector3(1.2f, 1.2f, 1.0f),	// ABS_02
			new Vector3(1.15f, 1.1f, 1.0f),	// FOOT
			new Vector3(1.25f, 1.2f, 1.0f),	// KNEE
			new Vector3(1.5f, 1.2f, 1.0f),	// LEG_LOWER
			new Vector3(1.6f, 1.25f, 1.0f),	// LEG_UPPER
			new Vector3(1.35f, 1.15f, 1.0f)	// PANTS
		};

		/// <summary>
		/// One row per MUSCLE part, 34 rows indexed by the MUSCLE value. Each right part mirrors
		/// its left twin by negating x with the same y, and z is 0 throughout.
		/// </summary>
		public static Vector3[] MUSCLE_POSITION_MIN =
		{
			new Vector3(-0.12f, 1.45f, 0.0f),	// NECK_L
			new Vector3(0.12f, 1.45f, 0.0f),	// NECK_R
			new Vector3(-0.28f, 1.05f, 0.0f),	// CHESTL
			new Vector3(0.28f, 1.05f, 0.0f),	// CHESTR
			new Vector3(0.0f, -0.55f, 0.0f),	// HANDL
			new Vector3(0.0f, -0.55f, 0.0f),	// HANDR
			new Vector3(-0.02f, -0.42f, 0.0f),	// ELBOWL
			new Vector3(0.02f, -0.42f, 0.0f),	// ELBOWR
			new Vector3(-0.04f, -0.5f, 0.0f),	// ARM_LOWERL
			new Vector3(0.04f, -0.5f, 0.0f),	// ARM_LOWERR
			new Vector3(-0.55f, 1.18f, 0.0f),	// ARM_UPPERL
			new Vector3(0.55f, 1.18f, 0.0f),	// ARM_UPPERR
			new Vector3(-0.5f, 1.25f, 0.0f),	// SHOULDERL
			new Vector3(0.5f, 1.25f, 0.0f),	// SHOULDERR
			new Vector3(-0.3f, 0.6f, 0.0f),	// STOMACHL
			new Vector3(0.3f, 0.6f, 0.0f),	// STOMACHR
			new Vector3(-0.22f, -0.1f, 0.0f),	// HIPL
			new Vector3(0.22f, -0.1f, 0.0f),	// HIPR
			new Vector3(-0.1f, 0.75f, 0.0f),	// ABSL_00
			new Vector3(0.1f, 0.75f, 0.0f),	// ABSR_00
			new Vector3(-0.1f, 0.5f, 0.0f),	// ABSL_01
			new Vector3(0.1f, 0.5f, 0.0f),	// ABSR_01
			new Vector3(-0.1f, 0.25f, 0.0f),	// ABSL_02
			new Vector3(0.1f, 0.25f, 0.0f),	// ABSR_02
			new Vector3(-0.05f, -0.85f, 0.0f),	// FOOTL
			new Vector3(0.05f, -0.85f, 0.0f),	// FOOTR
			new Vector3(0.0f, -0.75f, 0.0f),	// KNEEL
			new Vector3(0.0f, -0.75f, 0.0f),	// KNEER
			new Vector3(-0.02f, -0.8f, 0.0f),	// LEG_LOWERL
			new Vector3(0.02f, -0.8f, 0.0f),	// LEG_LOWERR
			new Vector3(-0.25f, -0.2f, 0.0f),	// LEG_UPPERL
			new Vector3(0.25f, -0.2f, 0.0f),	// LEG_UPPERR
			new Vector3(-0.22f, -0.3f, 0.0f),	// PANTSL
			new Vector3(0.22f, -0.3f, 0.0f)	// PANTSR
		};

		/// <summary>
		/// Same order and left/right mirroring as MUSCLE_POSITION_MIN; most parts move outward in x
		/// between the two tables, e.g. ARM_UPPERL goes from x -0.55 to -0.8 while y moves from
		/// 1.18 to 1.22. In the skin colour table that follows, no channel rises from one row to
		/// the next, so its six entries run from lightest to darkest; both colour tables have six
		/// entries with alpha 1.
		/// </summary>
		public static Vector3[] MUSCLE_POSITION_MAX =
		{
			new Vector3(-0.2f, 1.42f, 0.0f),	// NECK_L
			new Vector3(0.2f, 1.42f, 0.0f),	// NECK_R
			new Vector3(-0.34f, 1.07f, 0.0f),	// CHESTL
			new Vector3(0.34f, 1.07f, 0.0f),	// CHESTR
			new Vector3(-0.04f, -0.62f, 0.0f),	// HANDL
			new Vector3(0.04f, -0.62f, 0.0f),	// HANDR
			new Vector3(-0.06f, -0.46f, 0.0f),	// ELBOWL
			new Vector3(0.06f, -0.46f, 0.0f),	// ELBOWR
			new Vector3(-0.1f, -0.58f, 0.0f),	// ARM_LOWERL
			new Vector3(0.1f, -0.58f, 0.0f),	// ARM_LOWERR
			new Vector3(-0.8f, 1.22f, 0.0f),	// ARM_UPPERL
			new Vector3(0.8f, 1.22f, 0.0f),	// ARM_UPPERR
			new Vector3(-0.62f, 1.3f, 0.0f),	// SHOULDERL
			new Vector3(0.62f, 1.3f, 0.0f),	// SHOULDERR
			new Vector3(-0.36f, 0.6f, 0.0f),	// STOMACHL
			new Vector3(0.36f, 0.6f, 0.0f),	// STOMACHR
			new Vector3(-0.28f, -0.12f, 0.0f),	// HIPL
			new Vector3(0.28f, -0.12f, 0.0f),	// HIPR
			new Vector3(-0.12f, 0.76f, 0.0f),	// ABSL_00
			new Vector3(0.12f, 0.76f, 0.0f),	// ABSR_00
			new Vector3(-0.12f, 0.5f, 0.0f),	// ABSL_01
			new Vector3(0.12f, 0.5f, 0.0f),	// ABSR_01
			new Vector3(-0.12f, 0.24f, 0.0f),	// ABSL_02
			new Vector3(0.12f, 0.24f, 0.0f),	// ABSR_02
			new Vector3(-0.07f, -0.88f, 0.0f),	// FOOTL
			new Vector3(0.07f, -0.88f, 0.0f),	// FOOTR
			new Vector3(-0.02f, -0.78f, 0.0f),	// KNEEL
			new Vector3(0.02f, -0.78f, 0.0f),	// KNEER
			new Vector3(-0.04f, -0.86f, 0.0f),	// LEG_LOWERL
			new Vector3(0.04f, -0.86f, 0.0f),	// LEG_LOWERR
			new Vector3(-0.42f, -0.22f, 0.0f),	// LEG_UPPERL
			new Vector3(0.42f, -0.22f, 0.0f),	// LEG_UPPERR
			new Vector3(-0.3f, -0.32f, 0.0f),	// PANTSL
			new Vector3(0.3f, -0.32f, 0.0f)	// PANTSR
		};

		//피부색
		public static Color[] SKIN_COLOR =
		{
			new Color(1.0f, 0.91f, 0.84f, 1.0f),
			new Color(1.0f, 0.84f, 0.72f, 1.0f),
			new Color(0.93f, 0.74f, 0.58f, 1.0f),
			new Color(0.8f, 0.58f, 0.42f, 1.0f),
			new Color(0.62f, 0.42f, 0.28f, 1.0f),
			new Color(0.42f, 0.27f, 0.18f, 1.0f)
		};

		//머리색
		public static Color[] HAIR_COLOR =
		{
			new Color(0.95f, 0.8f, 0.45f, 1.0f),
			new Color(0.75f, 0.3f, 0.15f, 1.0f),
			new Color(0.55f, 0.35f, 0.2f, 1.0f),
			new Color(0.3f, 0.2f, 0.12f, 1.0f),
			new Color(0.12f, 0.1f, 0.1f, 1.0f),
			new Color(0.85f, 0.85f, 0.85f, 1.0f)
		};

		//Job ----------------------------------

		public enum JOB
		{
			/// <summary>
			/// At -1, NONE is not a valid index, so reading any job table with it throws
			/// IndexOutOfRangeException.
			/// </summary>
			NONE = -1,
			/// <summary>
			/// Starting at 0 makes each job's value its row in the job tables; e.g. TRAINER = 4
			/// reads iJobNeedPoint[4] = 30 and iJobEarnMoney[4] = 8.
			/// </summary>
			DELIVERY = 0,
			LIFEGUARD,
			MOVER,
			BUILDER,
			TRAINER,
			FIREFIGHTER,
			POLICE,
			BOUNCER,
			BODYGUARD,
			SOLDIER,
			LUMBERJACK,
			WRESTLER,
			BOXER,
			SUMO,
			BODYBUILDER,
			ACTOR,
			GLADIATOR,
			VIKING,
			SUPERHERO,
			/// <summary>
			/// YUZIRO = 19 is last, so the job tables have 20 rows. Each JOB_MUSCLE row holds 36
			/// flags: the first 34 follow MUSCLE order (0 to 33) and two more come after them, so
			/// indexing a row with a MUSCLE value stays in range; e.g. the LIFEGUARD row is true
			/// only at NECK_L, NECK_R, PANTSL, PANTSR and index 35.
			/// </summary>
			YUZIRO
		}

		//직업에 필요한 머슬 포인트
		public static int[] iJobNeedPoint =
		{
			1, 5, 10, 20, 30, 45, 60, 80, 100, 125,
			150, 180, 215, 255, 300, 350, 420, 500, 600, 750
		};

		//직업 초당 수입
		public static int[] iJobEarnMoney =
		{
			1, 2, 3, 5, 8, 12, 18, 27, 40, 60,
			90, 135, 200, 300, 450, 700, 1000, 1500, 2300, 3500
		};

		//직업 의상 : 0~33 MUSCLE 부위, 34 머리, 35 얼굴
		public static bool[][] JOB_MUSCLE =
		{
			// DELIVERY
			new bool[]
			{
				false, false, true, true, false, false, false, false, false, false, false, false,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// LIFEGUARD
			new bool[]
			{
				true, true, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, true, true, false, true
			},
			// MOVER
			new bool[]
			{
				false, false, true, true, true, true, false, false, false, false, false, false,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// BUILDER
			new bool[]
			{
				false, false, true, true, true, true, false, false, false, false, false, false,
				false, false, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// TRAINER
			new bool[]
			{
				false, false, true, true, false, false, false, false, false, false, false, false,
				false, false, true, true, false, false, false, false, false, false, false, false,
				true, true, false, false, false, false, false, false, true, true, true, false
			},
			// FIREFIGHTER
			new bool[]
			{
				false, false, true, true, true, true, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// POLICE
			new bool[]
			{
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, true
			},
			// BOUNCER
			new bool[]
			{
				false, false, true, true, false, false, false, false, false, false, false, false,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, false, true
			},
			// BODYGUARD
			new bool[]
			{
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, false, true
			},
			// SOLDIER
			new bool[]
			{
				false, false, true, true, true, true, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// LUMBERJACK
			new bool[]
			{
				false, false, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// WRESTLER
			new bool[]
			{
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				true, true, true, true, false, false, true, true, true, true, false, true
			},
			// BOXER
			new bool[]
			{
				false, false, false, false, true, true, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				true, true, false, false, false, false, false, false, true, true, true, false
			},
			// SUMO
			new bool[]
			{
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, true, true, true, false
			},
			// BODYBUILDER
			new bool[]
			{
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, true, true, false, false
			},
			// ACTOR
			new bool[]
			{
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// GLADIATOR
			new bool[]
			{
				false, false, false, false, false, false, false, false, true, true, false, false,
				true, false, false, false, false, false, false, false, false, false, false, false,
				true, true, false, false, true, true, false, false, true, true, true, false
			},
			// VIKING
			new bool[]
			{
				false, false, false, false, false, false, false, false, true, true, false, false,
				true, true, false, false, false, false, true, true, false, false, false, false,
				true, true, true, true, true, true, true, true, true, true, true, false
			},
			// SUPERHERO
			new bool[]
			{
				true, true, true, true, true, true, true, true, true, true, true, true,
				true, true, true, true, false, false, true, true, true, true, true, true,
				true, true, true, true, true, true, true, true, true, true, false, true
			},
			// YUZIRO
			new bool[]
			{
				false, false, false, false, false, false, false, false, false, false, false, false,
				false, false, false, false, false, false, false, false, false, false, false, false,
				true, true, true, true, true, true, true, true, true, true, true, true
			}
		};

		/// <summary>
		/// Korean job titles, one per JOB value from DELIVERY on. The arrays ending in _EN, _JP,
		/// _RU, _DE, _PT, _ES and _CH list the same 20 jobs in the same order, so one job index
		/// reads the matching entry in any of them.
		/// </summary>
		public static string[] JOB_NAME =
		{
			"택배 기사",
			"인명 구조원",
			"이삿짐 운반원",
			"건설 노동자",
			"헬스 트레이너",
			"소방관",
			"경찰관",
			"클럽 경비원",
			"경호원",
			"특수부대원",
			"나무꾼",
			"프로레슬러",
			"복서",
			"스모 선수",
			"보디빌더",
			"액션 배우",
			"검투사",
			"바이킹",
			"슈퍼히어로",
			"지상 최강의 생물"
		};

		/// <summary>
		/// Korean description per job, in the same 20-entry order as JOB_NAME; the spelling
		/// DISCRIPTION is part of the field name in every language variant.
		/// </summary>
		public static string[] JOB_DISCRIPTION =
		{
			"하루 상자 천 개! 배송은 근육으로 한다.",
			"파도보다 강한 팔로 모두를 구한다.",
			"피아노도 혼자서 나른다.",
			"벽돌을 쌓듯 근육을 쌓는다.",
			"한 개 더! 포기는 없다.",
			"불타는 건물에서 사람들을 업고 나온다.",
			"도둑도 그의 근육을 보면 자수한다.",
			"오늘 밤 입장은 근육이 결정한다.",
			"VIP를 지키는 살아 있는 방패.",
			"어떤 임무도 맨손으로 해낸다.",
			"도끼 한 번에 나무 한 그루.",
			"링 위의 영웅. 필살기는 보디슬램.",
			"주먹 한 방에 샌드백이 터진다.",
			"밀리지 않는 산.",
			"무대 위에서 빛나는 근육의 예술.",
			"스턴트 대역은 필요 없다.",
			"콜로세움의 함성이 그의 이름을 부른다.",
			"노를 저어 바다를 건너는 전사.",
			"지구를 지키는 근육.",
			"그의 등에 귀신의 얼굴이 떠오른다."
		};

		public static string[] JOB_NAME_EN =
		{
			"Delivery Man",
			"Lifeguard",
			"Mover",
			"Construction Worker",
			"Fitness Trainer",
			"Firefighter",
			"Police Officer",
			"Bouncer",
			"Bodyguard",
			"Special Forces Soldier",
			"Lumberjack",
			"Pro Wrestler",
			"Boxer",
			"Sumo Wrestler",
			"Bodybuilder",
			"Action Star",
			"Gladiator",
			"Viking",
			"Superhero",
			"Strongest Creature on Earth"
		};

		public static string[] JOB_DISCRIPTION_EN =
		{
			"A thousand boxes a day. Muscles deliver.",
			"Arms stronger than the waves save everyone.",
			"Carries a piano alone.",
			"Stacks muscle like bricks.",
			"One more rep! Never give up.",
			"Carries people out of burning buildings.",
			"Thieves surrender at the sight of his muscles.",
			"Tonight, muscles decide who gets in.",
			"A living shield for VIPs.",
			"Completes any mission bare-handed.",
			"One swing, one tree.",
			"Hero of the ring. Finisher: the body slam.",
			"One punch bursts the sandbag.",
			"An immovable mountain.",
			"The art of muscle, shining on stage.",
			"Needs no stunt double.",
			"The roar of the Colosseum calls his name.",
			"A warrior who rows across the sea.",
			"Muscles that protect the Earth.",
			"A demon's face appears on his back."
		};

		public static string[] JOB_NAME_JP =
		{
			"配達員",
			"ライフセーバー",
			"引っ越し屋",
			"建設作業員",
			"ジムトレーナー",
			"消防士",
			"警察官",
			"クラブの用心棒",
			"ボディーガード",
			"特殊部隊員",
			"木こり",
			"プロレスラー",
			"ボクサー",
			"力士",
			"ボディビルダー",
			"アクション俳優",
			"剣闘士",
			"ヴァイキング",
			"スーパーヒーロー",
			"地上最強の生物"
		};

		public static string[] JOB_DISCRIPTION_JP =
		{
			"一日千個の荷物。配達は筋肉で。",
			"波より強い腕でみんなを救う。",
			"ピアノも一人で運ぶ。",
			"レンガを積むように筋肉を積む。",
			"あと一回！諦めるな。",
			"燃える建物から人々を担ぎ出す。",
			"泥棒も彼の筋肉を見て自首する。",
			"今夜の入場は筋肉が決める。",
			"VIPを守る生きた盾。",
			"どんな任務も素手でこなす。",
			"斧の一振りで木が一本。",
			"リングの英雄。必殺技はボディスラム。",
			"パンチ一発でサンドバッグが破れる。",
			"動かざる山。",
			"ステージで輝く筋肉の芸術。",
			"スタントマンは必要ない。",
			"コロッセオの歓声が彼の名を呼ぶ。",
			"櫂を漕いで海を渡る戦士。",
			"地球を守る筋肉。",
			"その背中に鬼の貌が浮かぶ。"
		};

		public static string[] JOB_NAME_RU =
		{
			"Курьер",
			"Спасатель",
			"Грузчик",
			"Строитель",
			"Фитнес-тренер",
			"Пожарный",
			"Полицейский",
			"Вышибала",
			"Телохранитель",
			"Спецназовец",
			"Лесоруб",
			"Рестлер",
			"Боксёр",
			"Борец сумо",
			"Бодибилдер",
			"Звезда боевиков",
			"Гладиатор",
			"Викинг",
			"Супергерой",
			"Сильнейшее существо на Земле"
		};

		public static string[] JOB_DISCRIPTION_RU =
		{
			"Тысяча коробок в день. Доставка силой мышц.",
			"Руки сильнее волн спасают всех.",
			"Несёт пианино в одиночку.",
			"Наращивает мышцы, как кладёт кирпичи.",
			"Ещё один повтор! Не сдавайся.",
			"Выносит людей из горящих зданий.",
			"Воры сдаются при виде его мышц.",
			"Сегодня мышцы решают, кто войдёт.",
			"Живой щит для VIP-персон.",
			"Выполнит любое задание голыми руками.",
			"Один взмах — одно дерево.",
			"Герой ринга. Коронный приём — бодислэм.",
			"Один удар — и груша лопается.",
			"Несдвигаемая гора.",
			"Искусство мышц, сияющее на сцене.",
			"Каскадёр ему не нужен.",
			"Рёв Колизея зовёт его по имени.",
			"Воин, что переплывает море на вёслах.",
			"Мышцы, что защищают Землю.",
			"На его спине проступает лик демона."
		};

		public static string[] JOB_NAME_DE =
		{
			"Paketbote",
			"Rettungsschwimmer",
			"Möbelpacker",
			"Bauarbeiter",
			"Fitnesstrainer",
			"Feuerwehrmann",
			"Polizist",
			"Türsteher",
			"Leibwächter",
			"Elitesoldat",
			"Holzfäller",
			"Wrestler",
			"Boxer",
			"Sumoringer",
			"Bodybuilder",
			"Actionstar",
			"Gladiator",
			"Wikinger",
			"Superheld",
			"Stärkstes Lebewesen der Erde"
		};

		public static string[] JOB_DISCRIPTION_DE =
		{
			"Tausend Pakete am Tag. Muskeln liefern.",
			"Arme, stärker als die Wellen, retten jeden.",
			"Trägt ein Klavier allein.",
			"Baut Muskeln wie Mauern.",
			"Noch eine Wiederholung! Niemals aufgeben.",
			"Trägt Menschen aus brennenden Häusern.",
			"Diebe ergeben sich beim Anblick seiner Muskeln.",
			"Heute Nacht entscheiden die Muskeln, wer reinkommt.",
			"Ein lebender Schild für VIPs.",
			"Erfüllt jede Mission mit bloßen Händen.",
			"Ein Schlag, ein Baum.",
			"Held des Rings. Spezialgriff: Body Slam.",
			"Ein Schlag, und der Sandsack platzt.",
			"Ein unverrückbarer Berg.",
			"Die Kunst der Muskeln, strahlend auf der Bühne.",
			"Braucht kein Stunt-Double.",
			"Das Tosen des Kolosseums ruft seinen Namen.",
			"Ein Krieger, der übers Meer rudert.",
			"Muskeln, die die Erde beschützen.",
			"Auf seinem Rücken erscheint ein Dämonengesicht."
		};

		public static string[] JOB_NAME_PT =
		{
			"Entregador",
			"Salva-vidas",
			"Carregador de Mudanças",
			"Operário",
			"Personal Trainer",
			"Bombeiro",
			"Policial",
			"Segurança de Boate",
			"Guarda-costas",
			"Soldado de Elite",
			"Lenhador",
			"Lutador de Luta Livre",
			"Boxeador",
			"Lutador de Sumô",
			"Fisiculturista",
			"Astro de Ação",
			"Gladiador",
			"Viking",
			"Super-herói",
			"Criatura Mais Forte da Terra"
		};

		public static string[] JOB_DISCRIPTION_PT =
		{
			"Mil caixas por dia. Os músculos entregam.",
			"Braços mais fortes que as ondas salvam todos.",
			"Carrega um piano sozinho.",
			"Empilha músculos como tijolos.",
			"Mais uma repetição! Nunca desista.",
			"Carrega pessoas para fora de prédios em chamas.",
			"Ladrões se rendem ao ver seus músculos.",
			"Hoje à noite, os músculos decidem quem entra.",
			"Um escudo vivo para VIPs.",
			"Cumpre qualquer missão de mãos vazias.",
			"Um golpe, uma árvore.",
			"Herói do ringue. Golpe final: body slam.",
			"Um soco e o saco de pancadas estoura.",
			"Uma montanha inabalável.",
			"A arte dos músculos brilhando no palco.",
			"Não precisa de dublê.",
			"O rugido do Coliseu chama seu nome.",
			"Um guerreiro que atravessa o mar a remo.",
			"Músculos que protegem a Terra.",
			"Um rosto de demônio surge em suas costas."
		};

		public static string[] JOB_NAME_ES =
		{
			"Repartidor",
			"Socorrista",
			"Mozo de Mudanzas",
			"Albañil",
			"Entrenador Personal",
			"Bombero",
			"Policía",
			"Portero de Discoteca",
			"Guardaespaldas",
			"Soldado de Élite",
			"Leñador",
			"Luchador",
			"Boxeador",
			"Luchador de Sumo",
			"Culturista",
			"Estrella de Acción",
			"Gladiador",
			"Vikingo",
			"Superhéroe",
			"La Criatura Más Fuerte de la Tierra"
		};

		public static string[] JOB_DISCRIPTION_ES =
		{
			"Mil cajas al día. Los músculos reparten.",
			"Brazos más fuertes que las olas salvan a todos.",
			"Carga un piano él solo.",
			"Apila músculos como ladrillos.",
			"¡Una repetición más! Nunca te rindas.",
			"Saca a la gente de edificios en llamas.",
			"Los ladrones se rinden al ver sus músculos.",
			"Esta noche, los músculos deciden quién entra.",
			"Un escudo viviente para los VIP.",
			"Cumple cualquier misión con las manos desnudas.",
			"Un hachazo, un árbol.",
			"Héroe del ring. Su remate: el body slam.",
			"Un golpe y el saco revienta.",
			"Una montaña inamovible.",
			"El arte del músculo, brillando en el escenario.",
			"No necesita doble de riesgo.",
			"El rugido del Coliseo grita su nombre.",
			"Un guerrero que cruza el mar a remo.",
			"Músculos que protegen la Tierra.",
			"En su espalda aparece el rostro de un demonio."
		};

		public static string[] JOB_NAME_CH =
		{
			"快遞員",
			"救生員",
			"搬家工人",
			"建築工人",
			"健身教練",
			"消防員",
			"警察",
			"夜店保全",
			"保鏢",
			"特種部隊員",
			"伐木工",
			"職業摔角手",
			"拳擊手",
			"相撲力士",
			"健美先生",
			"動作明星",
			"角鬥士",
			"維京人",
			"超級英雄",
			"地上最強生物"
		};

		/// <summary>
		/// Last of the localized job arrays. A new JOB member needs an entry appended to all
		/// sixteen name and description arrays, as well as to iJobNeedPoint, iJobEarnMoney and
		/// JOB_MUSCLE.
		/// </summary>
		public static string[] JOB_DISCRIPTION_CH =
		{
			"一天一千個箱子，靠肌肉送達。",
			"比海浪更強的手臂拯救所有人。",
			"一個人就能搬鋼琴。",
			"像砌磚一樣堆起肌肉。",
			"再來一下！絕不放棄。",
			"從燃燒的大樓中把人背出來。",
			"小偷看到他的肌肉就自首了。",
			"今晚誰能進場，由肌肉決定。",
			"守護貴賓的活盾牌。",
			"赤手空拳完成任何任務。",
			"一斧一棵樹。",
			"擂台上的英雄，必殺技是抱摔。",
			"一拳就打爆沙包。",
			"推不動的大山。",
			"在舞台上閃耀的肌肉藝術。",
			"不需要替身演員。",
			"競技場的吶喊聲呼喚著他的名字。",
			"划槳橫渡大海的戰士。",
			"守護地球的肌肉。",
			"他的背上浮現出鬼的面孔。"
		};

		//Home / Vehicle -----------------------

		public static int MAX_HOME = 10;
		/// <summary>
		/// Ten homes and ten vehicles; each home and vehicle table below holds 10 entries, so valid
		/// indices run from 0 to 9.
		/// </summary>
		public static int MAX_VEHICLE = 10;

		//집 에너지 보너스 (%)
		public static int[] iHomeBuffVar =
		{
			0, 5, 10, 20, 30, 45, 60, 80, 100, 150
		};

		/// <summary>
		/// Home costs paired by index with iHomeBuffVar: home 0 costs 0 and gives a 0 % bonus, and
		/// home 9 costs 200000000 for a 150 % bonus. The array is built from int literals, so
		/// T_BigInteger takes them through an implicit conversion.
		/// </summary>
		public static T_BigInteger[] iHomeNeedPoint =
		{
			0, 300, 3000, 20000, 100000,
			500000, 2000000, 10000000, 50000000, 200000000
		};

		//탈것 돈 보너스 (x10 %)
		public static int[] iVehicleBuffVar =
		{
			1, 2, 3, 4, 5, 6, 8, 10, 12, 15
		};

		/// <summary>
		/// Vehicle costs paired by index with iVehicleBuffVar, whose entries count in steps of 10
		/// %; e.g. vehicle 6 costs 20000000, and its entry 8 stands for 80 %. Unlike the home
		/// table, the first vehicle costs 1000 rather than 0.
		/// </summary>
		public static T_BigInteger[] iVehicleNeedPoint =
		{
			1000, 8000, 50000, 250000, 1000000,
			5000000, 20000000, 80000000, 300000000, 1000000000
		};

		//Shop ---------------------------------

		public enum SHOP
		{
			ENERGY,
			MONEY
		}

		//Skill --------------------------------

		public enum SKILL
		{
			/// <summary>
			/// Each skill value is its row in iSkillVal and its index in fSkillCoolTime and
			/// iSkillUnlockLevel; e.g. STEROID = 2 has a 600-second (10-minute) cooldown and opens
			/// at mental level 10.
			/// </summary>
			MEDITATION = 0,
			PROTEIN = 1,
			STEROID = 2,
			/// <summary>
			/// The RECHARGE row in iSkillVal is 1 at all ten levels, so its value does not grow
			/// with level. It has the longest cooldown, 1800 seconds (30 minutes), and opens at
			/// mental level 15.
			/// </summary>
			RECHARGE = 3
		}

		/// <summary>
		/// SkillPrice and every iSkillVal row hold SKILL_MAX = 10 entries, indices 0 to 9.
		/// </summary>
		public static int SKILL_MAX = 10;

		/// <summary>
		/// A single row of level prices shared by all four skills; index 0 is 500 and index 9 is
		/// 30000000.
		/// </summary>
		public static T_BigInteger[] SkillPrice =
		{
			500, 2000, 8000, 30000, 100000,
			300000, 1000000, 3000000, 10000000, 30000000
		};

		//명상, 프로틴 : 지속 시간(초) / 스테로이드 : 터치 에너지 배수
		public static int[][] iSkillVal =
		{
			new int[] { 10, 12, 14, 16, 18, 20, 23, 26, 30, 35 },
			new int[] { 5, 6, 7, 8, 10, 12, 14, 16, 18, 20 },
			new int[] { 50, 75, 100, 150, 200, 300, 400, 500, 700, 1000 },
			new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }
		};

		//재사용 대기 시간(초)
		public static float[] fSkillCoolTime =
		{
			180.0f, 300.0f, 600.0f, 1800.0f
		};

		//스킬 오픈 멘탈 레벨
		public static int[] iSkillUnlockLevel =
		{
			2, 5, 10, 15
		};

		//Ad -----------------------------------

		public enum AD
		{
			/// <summary>
			/// Ten ad kinds numbered 0 to 9; no table in this class is indexed by them.
			/// </summary>
			AD_BOX,
			AD_MONEY,
			AD_MINI,
			AD_LOGIN,
			AD_SKILL,
			AD_LEVELUP,
			AD_DOUBLEINCOME,
			AD_FORCE,
			AD_FORCELEVELUP,
			AD_RESTARTMINIGAME
		}

		public static int DAY_MAX_AD_TIMES = 8;
		public static int DAY_MAX_REWARDLEVELUP_TIMES = 5;

		//Achivement ---------------------------

		public enum ACHIVEMENT
		{
			/// <summary>
			/// Twenty-two kinds, 0 to 21, each one its own row in ACHIVEMENT_AMOUNT.
			/// </summary>
			MENTAL_LEVEL = 0,
			JOB = 1,
			HOME = 2,
			VEHICLE = 3,
			SHARE = 4,
			AD = 5,
			SKILL = 6,
			MUSCLE_POINT = 7,
			ENERGY_PER_SEC = 8,
			ENERGY = 9,
			MONEY_PER_SEC = 10,
			MONEY = 11,
			TOUCH = 12,
			/// <summary>
			/// The nine muscle rows (13 to 21) share the thresholds 10, 25, 50, 75 and 100, the
			/// same as MENTAL_LEVEL, and the last equals MAX_LEVEL.
			/// </summary>
			CHEST = 13,
			SHOULDER = 14,
			LATISSIMUS = 15,
			ABS = 16,
			ARM_UPPER = 17,
			ARM_LOWER = 18,
			HIP = 19,
			LEG_UPPER = 20,
			LEG_LOWER = 21
		}

		/// <summary>
		/// Five rising thresholds per ACHIVEMENT row, one per star step, matching the five entries
		/// of ACHIVEMENT_LV_JEWEL and ACHIVEMENT_STAR_PROBABILITY below; e.g. the third JOB step
		/// (index 2) needs 5 and pairs with 30 jewels and 40 %. The ENERGY row's 10000000000 and
		/// 100000000000 exceed int, so they are long literals and T_BigInteger must also convert
		/// from long.
		/// </summary>
		public static T_BigInteger[][] ACHIVEMENT_AMOUNT =
		{
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 1, 3, 5, 10, 20 },
			new T_BigInteger[] { 1, 2, 4, 6, 9 },
			new T_BigInteger[] { 1, 2, 4, 7, 10 },
			new T_BigInteger[] { 1, 3, 5, 10, 20 },
			new T_BigInteger[] { 5, 10, 30, 50, 100 },
			new T_BigInteger[] { 5, 20, 50, 100, 300 },
			new T_BigInteger[] { 10, 50, 150, 400, 891 },
			new T_BigInteger[] { 100, 10000, 1000000, 100000000, 500000000 },
			new T_BigInteger[] { 10000, 1000000, 100000000, 10000000000, 100000000000 },
			new T_BigInteger[] { 10, 100, 500, 1500, 3500 },
			new T_BigInteger[] { 10000, 1000000, 10000000, 100000000, 1000000000 },
			new T_BigInteger[] { 100, 1000, 5000, 20000, 100000 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 },
			new T_BigInteger[] { 10, 25, 50, 75, 100 }
		};

		//별 단계별 보상 쥬얼
		public static int[] ACHIVEMENT_LV_JEWEL =
		{
			10, 20, 30, 50, 100
		};

		//별 단계별 광고 확률 (%)
		public static int[] ACHIVEMENT_STAR_PROBABILITY =
		{
			20, 30, 40, 50, 60
		};

		//Tutorial -----------------------------

		public enum TUTORIAL
		{
			/// <summary>
			/// Only step 4 has a name here; other tutorial steps are referred to by number.
			/// </summary>
			MEDITATION = 4
		}

		public static int TUTO_MAX = 6;
		/// <summary>
		/// Sub-step values per tutorial step index; entry 4, the MEDITATION step, is 1, and entries
		/// 2 and 6 are 0.
		/// </summary>
		public static int[] TUTO_MAX_SUB = { 1, 1, 0, 1, 1, 1, 0 };

		//Mini game ----------------------------

		public static int MINI_MAX = 4;

		//Pvp ----------------------------------

		public enum PLAYER_STATE
		{
			/// <summary>
			/// Explicit values 0 to 4, so moving these lines does not change the numbers they stand
			/// for.
			/// </summary>
			READY = 0,
			COMPLETED = 1,
			DEAD = 2,
			RESULT = 3,
			ME = 4
		}

		public enum PVP_STATE
		{
			/// <summary>
			/// Four phases numbered 0 to 3 in declaration order, with no explicit values, so
			/// inserting a member shifts the numbers of all members after it.
			/// </summary>
			WAIT_FOR_USER,
			SELECT_DIRECTION,
			SELECT_DIRECTION_COMPLETED,
			SHOOT_THE_BALL
		}

		//Time ---------------------------------

		public static float SAVE_TIME = 30.0f;
		/// <summary>
		/// All three timers are floats. With DRON_APPEAR_TIME 60 and DRON_FLYING_TIME 10, the
		/// appearance interval is six times the flight length and twice SAVE_TIME (30).
		/// </summary>
		public static float DRON_APPEAR_TIME = 60.0f;
		public static float DRON_FLYING_TIME = 10.0f;
	}
}
