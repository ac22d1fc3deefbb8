/*
 * Collects achievement identifier strings as compile-time constants, so callers can pass them to
 * GameCenterMgr.ReportProgress rather than spelling identifiers inline.
 */
namespace ELNOVO.Platform
{
	public class AchievementNames 
	{
		public const string I_like_it = "ACHIEVEMENT_ID_I_LIKE_IT";
		public const string Late_rate = "ACHIEVEMENT_ID_LATE_RATE";
		public const string This_is_competition = "ACHIEVEMENT_ID_THIS_IS_COMPETITION";
		public const string Hole_of_fame = "ACHIEVEMENT_ID_HOLE_OF_FAME";
		public const string Sharing_is_caring = "ACHIEVEMENT_ID_SHARING_IS_CARING";
		public const string Video_miner = "ACHIEVEMENT_ID_VIDEO_MINER";
		public const string Video_alchemist = "ACHIEVEMENT_ID_VIDEO_ALCHEMIST";
		
	}

}
