/*
 * Wraps Unity's Social API for leaderboards and achievements behind a scene-wide singleton. Awake
 * publishes the instance and starts authentication, but only on iOS players. Every reporting and
 * UI method then checks Social.localUser.authenticated and does nothing until that succeeds, so
 * calls made before or without authentication are dropped rather than queued.
 */
using UnityEngine;
using ELNOVO.Manager;
using ELNOVO.Global;
using ELNOVO.Platform;

namespace ELNOVO.Manager
{
	public class GameCenterMgr : MonoBehaviour
	{
		public static GameCenterMgr Inst = null;

		public string[] leaderBoardsId;
		public string[] achievementsId;

		private void Awake()
		{
			Inst = this;

			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Authenticate();
			}
		}

		public void Authenticate() 
		{
			Social.localUser.Authenticate(ProcessAuthentication);
		}
		
		/// <summary>
		/// Callback for the authentication request; it only logs the outcome, and later calls rely
		/// on Social.localUser.authenticated instead of a stored flag.
		/// </summary>
		public void ProcessAuthentication(bool success)
		{
	        if (success) 
			{
	            Debug.Log ("Authenticated, checking achievements");

			} 
			else 
			{
				Debug.Log("Failed to authenticate");
			}
		}

		public void ReportScore(string leaderboard,long score)
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportScore (score, leaderboard, HandleScoreReported);
			}
		}

		private void HandleScoreReported(bool success)
		{
			Debug.Log ( "HandleScoreReported : " + success);
		}

		public void ShowLeaderBoard()
		{
			if (Social.localUser.authenticated) {
				Social.ShowLeaderboardUI();
			}
		}

		public void ReportProgress(string achievementId,double progress)
		{
			if (Social.localUser.authenticated) 
			{
				Social.ReportProgress (achievementId, progress, HandleProgressReported);
			}
		}

		private void HandleProgressReported(bool success)
		{
			Debug.Log ( "HandleProgressReported : " + success);
		}

		public void ShowAchievements()
		{
			if (Social.localUser.authenticated) {
				Social.ShowAchievementsUI();
			}
		}


	}
}
