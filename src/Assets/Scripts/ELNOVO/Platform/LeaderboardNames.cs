/*
 * Holds the high-score leaderboard identifier as a mutable static string.
 */
namespace ELNOVO.Platform
{
	public class LeaderboardNames 
	{
		public LeaderboardNames () 
		{
		}
		
		public static string HIGH_SCORE = "LEADERBOARD_ID_HIGH_SCORE";
	}

}
