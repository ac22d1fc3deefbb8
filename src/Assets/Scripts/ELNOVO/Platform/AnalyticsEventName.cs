/*
 * Lists analytics event names as string constants; where Analytics sends the same event, it uses
 * an identical literal. Progression events come in pairs, and Analytics chooses the _F variant
 * while GLOBAL.bFirst is true.
 */
namespace ELNOVO.Platform
{
	public class AnalyticsEventName
	{
		public const string GAME_INSTALL = "GAME_INSTALL";
		public const string F_GAME_START = "F_GAME_START";
		public const string F_GAME_FINISH = "F_GAME_FINISH";
		public const string F_GAME_RETRY = "F_GAME_RETRY";
		public const string F_LEVEL_UP = "F_LEVEL_UP";
		public const string MINIGAME_COMPELETED = "MINIGAME_COMPELETED";
		/// <summary>
		/// Shares the value F_LEVEL_UP with the constant above, so the two names denote one event
		/// string.
		/// </summary>
		public const string TUTO_COMPLETED = "F_LEVEL_UP";


        public const string MENTAL_LEVELUP = "Mental_LevelUp";
        public const string SKILL_LEVELUP = "Skill_LevelUp";
        public const string MUSCLE_LEVELUP = "Muscle_LevelUp";
		public const string SELECT_JOB = "Select_Job";

        public const string HOME_LEVELUP = "Home_LevelUp";
        public const string VEHICLES_LEVELUP = "Vehicles_LevelUp";

		/// <summary>
		/// Each _FIRST constant is its base name plus _F, e.g. Mental_LevelUp becomes
		/// Mental_LevelUp_F.
		/// </summary>
		public const string MENTAL_LEVELUP_FIRST = "Mental_LevelUp_F";
		public const string SKILL_LEVELUP_FIRST = "Skill_LevelUp_F";
		public const string MUSCLE_LEVELUP_FIRST = "Muscle_LevelUp_F";
		public const string SELECT_JOB_FIRST = "Select_Job_F";

		public const string HOME_LEVELUP_FIRST = "Home_LevelUp_F";
		public const string VEHICLES_LEVELUP_FIRST = "Vehicles_LevelUp_F";

		public const string GAME_RANK = "GAME_RANK";
		public const string GAME_CONFIG = "GAME_CONFIG";

		/// <summary>
		/// Sent at startup when GLOBAL.bFirst is false; the install event is sent otherwise.
		/// </summary>
		public const string APP_LAUNCHED = "App_Launched";

		// Basic game statistics
		public const string STARTED_PLAY = "Started_Play";
		public const string FINISHED_PLAY = "Finished_Play";
		public const string ACTIVATED_AD = "Activated_AD";
		

		public const string ACCESSED_PAGE_LIKE = "Accessed_Page_Like";
		public const string ACCESSED_APP_RATING = "Accessed_App_Rating";
		public const string ACCESSED_MORE_GAME = "Accessed_More_Game";
		public const string ACCESSED_LEADERBOARDS = "Accessed_Leaderboards";

		/// <summary>
		/// Attempted_Share is one event for every share target; the target goes in the
		/// SharePlatform parameter.
		/// </summary>
		public const string ATTEMPTED_SHARE = "Attempted_Share";
		public const string ATTEMPTED_CONTINUE = "Attempted_Continue";
		public const string ATTEMPTED_RETRY = "Attempted_Retry";

		public const string ATTEMPTED_SOCIAL_AUTH = "Attempted_Social_Auth";
		public const string IAP_COMPLETED = "Iap_Ccompleted";

		
	}

}
