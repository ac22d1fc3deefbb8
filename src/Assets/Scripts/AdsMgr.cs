/*
 * Sends ad requests to the Android activity over JNI and handles the string result codes it gets
 * back. TouchShowVideo requests a video ad, counts and saves it as an achievement, stops the
 * music, logs an analytics event and restarts the reward-popup timer. Callers set onGetReward
 * before showing. HandleShowResult then runs that callback through GetReward on "0", drops it on
 * "1", or closes the banner UI on "2".
 */
using UnityEngine;
using System.Collections;

public class AdsMgr : MonoBehaviour
{
	public ELNOVO.Global.DEFINE.AD iType;
	public System.Action onGetReward;


	private bool IsTestADOpen = false;

	private string adBoxId = "YOUR_AD_BOX_ID";
	private string adMoneyId = "YOUR_AD_MONEY_ID";
	private string adMiniId = "YOUR_AD_MINI_ID";
	private string adLoginId = "YOUR_AD_LOGIN_ID";
	private string adSkillId = "YOUR_AD_SKILL_ID";

	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static AdsMgr Inst;

	void Start()
	{
		Inst = this;

	}


	public void ShowBanner() {
		ShowAndroidAd("2");
	}


	/// <summary>
	/// Gets the current Unity activity and calls its ShowAd method with the type string. It returns
	/// without doing anything if either lookup yields null.
	/// </summary>
	public void ShowAndroidAd(string adType) {
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		if (null == jc) {
			return;
		}
		AndroidJavaObject jo = jc.GetStatic <AndroidJavaObject> ("currentActivity");
		if (null == jo) {
			return;
		}

		jo.Call ("ShowAd", new object[]{adType});
	}

	//영상광고  
	public void TouchShowVideo(ELNOVO.Global.DEFINE.AD _iType)
	{
		// 여기서 Jni로 보내면 됩니다.
		ShowAndroidAd("0");
		iType = _iType;


		// Adds one to the AD slot of the achievement counters and saves that slot right away.
		ELNOVO.Global.GLOBAL.AchiveData [(int)ELNOVO.Global.DEFINE.ACHIVEMENT.AD] = ELNOVO.Global.GLOBAL.AchiveData [(int)ELNOVO.Global.DEFINE.ACHIVEMENT.AD] + 1;
		ELNOVO.Manager.DataMgr.Inst.SaveAchive ((int)ELNOVO.Global.DEFINE.ACHIVEMENT.AD);


		// The music stays stopped until GetReward restarts the game BGM.
		ELNOVO.Manager.SoundMgr.Inst.StopBGM();

		string analyticsStr = "ShowAd";


		System.Collections.Generic.Dictionary<string, object> analyticsDic = new System.Collections.Generic.Dictionary<string, object>();
		analyticsDic.Add("Energy", ELNOVO.Global.GLOBAL.fEnergy.ToString());
		analyticsDic.Add("Money", ELNOVO.Global.GLOBAL.fMoney.ToString());
		analyticsDic.Add("MentalLevel", ELNOVO.Global.GLOBAL.MentalStat.iLevel);

		UnityEngine.Analytics.AnalyticsEvent.Custom(analyticsStr, analyticsDic);
	
		//광고 보고 보상받기 이후 타이머 다시 시작
		if (ELNOVO.Manager.DataMgr.Inst != null) {
			if (Prj.Game.GameMgr.Inst != null) {
				Prj.Game.GameMgr.Inst.SetRewardPopupUITimer ();
			}
		}
	}

	IEnumerator TestCallGet(){
		yield return new WaitForSeconds (2.0f);
		GetReward ();
	}


	//보상 얻기. - Jni통해서 온다.
	public void GetReward()
	{

		// The callback is cleared after it runs, so a repeated "0" result grants nothing more.
		if (onGetReward != null)
			onGetReward ();
		onGetReward = null;
		ELNOVO.Manager.SoundMgr.Inst.PlayBGM(ELNOVO.Global.SOUND.BGM_GAME, false);
	}


	//Jni에서 받은 값 비교하여 처리후 보상 이펙트 실행시킴
	public void HandleShowResult(string returnID) {
		// Any ID other than "0", "1" or "2" is ignored.
		switch (returnID) {
		case "0":
		{
			Debug.Log("The ad was successfully shown.");

			GetReward();

		}
			break;
		case "1":
			{
				Debug.LogError("The ad failed to be shown.");
				// Dropping the callback means a later success result grants nothing for this show.
				onGetReward = null;
			}
			break;
		case "2":
			{

				if (Prj.UI.UiMgr.Inst != null) {
					Prj.UI.UiMgr.Inst.CloseBannerAd ();
				}
				Debug.LogError("Close The Banner ad .");
			}
			break;

		}
	}

	//크로스 프로모션
	public void SendGamingInfo(int type, string value)
	{
	}
}
