/*
 * Turns gameplay and UI happenings into named analytics events. Each event is built as a
 * string-to-string parameter map and forwarded to AnalyticsMgr.Inst.SendAnalyticsEvt. Start
 * publishes the singleton and sends GAME_INSTALL when GLOBAL.bFirst is set, and App_Launched
 * otherwise. Progression events choose a name ending in _F while GLOBAL.bFirst is true. Event and
 * parameter names are written as literals that match the constants in AnalyticsEventName and
 * AnalyticsPropName, so changing one side without the other makes them disagree.
 */
using UnityEngine;
using System.Collections.Generic;

using ELNOVO.Global;
using ELNOVO.Manager;

namespace ELNOVO.Platform
{
	public class Analytics : MonoBehaviour {
		public static Analytics Inst;

		/// <summary>
		/// Stays at Unknown in this class, so every social-auth event reports that platform name.
		/// </summary>
		private string _platform = "Unknown";

		/// <summary>
		/// Per-instance latch for onFirstGameStart; it is not persisted, so a new instance can send
		/// F_GAME_START again.
		/// </summary>
		private bool bFirstStart = false;
		
		void Start () 
		{
			Inst = this;

			// On a first run send the install event, otherwise the launch event.
            if ( !GLOBAL.bFirst )
            {
                this.onAppLaunch();
            }
            else
            {
                this.onGameInstall();
            }
        }
		
		public void onSocialAuth(bool _success)
		{
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["Platform_Name"] = this._platform;
			// Success is encoded as the string 1 and failure as 0.
			eventParam["Social_Auth_Succeed"] =  _success == true ? "1" : "0";
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Attempted_Social_Auth", eventParam);
		}
		
		public void onMentalLevelUp( int _iLevel )
		{
			Debug.Log("onMentalLevelUp");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );

			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			// Example: onMentalLevelUp(7) while GLOBAL.bFirst is true sends Mental_LevelUp_F with
			// GAME_LEVEL "7"; otherwise the same map goes out as Mental_LevelUp.
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Mental_LevelUp_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Mental_LevelUp", eventParam);
		}
		public void onSkillLevelUp( int _type, int _iLevel )
		{
			Debug.Log("onSkillLevelUp");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );

			// Both type and level travel as decimal strings, e.g. onSkillLevelUp(2, 15) yields
			// SKILL_TYPE 2 and GAME_LEVEL 15.
			eventParam["SKILL_TYPE"] =  _type.ToString();
			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Skill_LevelUp_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Skill_LevelUp", eventParam);
		}
		public void onMuscleLevelUp( int _type, int _iLevel )
		{
			Debug.Log("onMuscleLevelUp");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			// Same shape as the skill event, keyed MUSCLE_TYPE instead of SKILL_TYPE.
			eventParam["MUSCLE_TYPE"] =  _type.ToString();
			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Muscle_LevelUp_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Muscle_LevelUp", eventParam);
		}
		public void onJobSelect( int _iLevel )
		{
			Debug.Log("onJobSelect");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Select_Job_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Select_Job", eventParam);
		}

		/// <summary>
		/// Unlike its neighbours, this method writes no debug log before sending.
		/// </summary>
		public void onHomeLevelUp( int _iLevel )
		{
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Home_LevelUp_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Home_LevelUp", eventParam);
		}
		public void onVehiclesLevelUp( int _iLevel )
		{
			Debug.Log("onVehiclesLevelUp");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["GAME_LEVEL"] =  _iLevel.ToString();
			
			if(GLOBAL.bFirst)
				AnalyticsMgr.Inst.SendAnalyticsEvt("Vehicles_LevelUp_F", eventParam);
			else
				AnalyticsMgr.Inst.SendAnalyticsEvt("Vehicles_LevelUp", eventParam);
		}

		
		/// <summary>
		/// Sends App_Launched with no parameters; Start calls it whenever GLOBAL.bFirst is false.
		/// </summary>
		public void onAppLaunch()
		{
			Debug.Log("onAppLaunch");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("App_Launched", eventParam);
		}
		
		/// <summary>
		/// The caller's map is forwarded as is, so its keys decide which parameters reach
		/// Started_Play.
		/// </summary>
		public void onGameStart(Dictionary<string, string> _params )
		{
			Debug.Log("onGameStart");
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Started_Play", _params);
		}
		
		public void onGameRank()
		{
			Debug.Log("onGameRank");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("GAME_RANK", eventParam);
		}
		public void onGameConfig()
		{
			Debug.Log("onGameConfig");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("GAME_CONFIG", eventParam);
		}
		public void onAdRequested(Dictionary<string, string> _params)
		{
			Debug.Log("onAdRequested");
			
			// As with onGameStart, the caller supplies every parameter of Activated_AD.
			AnalyticsMgr.Inst.SendAnalyticsEvt("Activated_AD", _params);
		}
		
		public void onAppRatingAccessed()
		{
			Debug.Log("onAppRatingAccessed");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Accessed_App_Rating", eventParam);
		}
		public void onMoregameAccessed()
		{
			Debug.Log("onMoregameAccessed");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Accessed_More_Game", eventParam);
		}
		public void onAppLikeAccessed()
{
			Debug.Log("onAppLikeAccessed");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );

			AnalyticsMgr.Inst.SendAnalyticsEvt("Accessed_Page_Like", eventParam);
		}
		public void onLeaderboardsAccessed()
		{
			Debug.Log("onLeaderboardsAccessed");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Accessed_Leaderboards", eventParam);
		}
		
		public void onShareToFacebook()
		{
			Debug.Log("onShareToFacebook");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			// All three share methods send Attempted_Share and differ only in SharePlatform: 0
			// here, 1 for Twitter and 2 for native.
			eventParam["SharePlatform"] =  "0";
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Attempted_Share", eventParam);
		}

		public void onShareToTwitter()
		{
			Debug.Log("onShareToTwitter");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["SharePlatform"] =  "1";
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Attempted_Share", eventParam);
		}
		
		public void onShareToNative()
		{
			Debug.Log("onShareToNative");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["SharePlatform"] =  "2";
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Attempted_Share", eventParam);
		}
		
		public void onIapCompleted( int _type )
		{
			Debug.Log("onIapCompleted");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("Iap_Ccompleted", eventParam);
		}
		
		public void onGameInstall()
		{
			// Start sends this instead of App_Launched when GLOBAL.bFirst is true.
			Debug.Log("onGameInstall");
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("GAME_INSTALL", eventParam);
		}
		public void onFirstGameStart()
		{
			Debug.Log("onFirstGameStart");
			
			// Only the first call per instance gets past this check; later calls log and return.
			if ( this.bFirstStart )
			{
				return;
			}
			this.bFirstStart = true;
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("F_GAME_START", eventParam);
		}
		
		public void onTutoCompleted( int _idx )
		{
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			eventParam["TUTO_IDX"] =  _idx.ToString();
			
			// Tutorial completion goes out as F_LEVEL_UP, the same string AnalyticsEventName gives
			// to both F_LEVEL_UP and TUTO_COMPLETED, with the index in TUTO_IDX.
			AnalyticsMgr.Inst.SendAnalyticsEvt("F_LEVEL_UP", eventParam);
		}
		
		public void onMiniCompleted( int _type )
		{
			Debug.Log("onMiniCompleted :" + _type);
			
			Dictionary<string, string> eventParam = new Dictionary<string, string>( );
			
			// The minigame type is sent as its decimal string, matching the value logged above.
			eventParam["MINI_TYPE"] =  _type.ToString();
			
			AnalyticsMgr.Inst.SendAnalyticsEvt("MINIGAME_COMPELETED", eventParam);
		}
		
	}
}
