using UnityEngine;
using System;
using System.Collections.Generic;
using SmartLocalization;

using ELNOVO.Global;

namespace ELNOVO.Manager
{
	/// <summary>
	/// Localization manager. Inst is set in Start, not Awake, so other scripts reading Inst during
	/// their own Awake will see null.
	/// </summary>
	public class LocalizationMgr : MonoBehaviour {

		public static LocalizationMgr Inst = null;
		
		private LanguageManager languageManager;
		private List<string> currentLanguageKeys;
		private List<SmartCultureInfo> availableLanguages;
		private Font myFont;
		
		// Use this for initialization
		void Start () {
			Inst = this;
			
			// Get the LanguageManager reference.
			languageManager = LanguageManager.Instance;
			
			// Get the device culture and see if we support it.
			SmartCultureInfo deviceCulture = languageManager.GetDeviceCultureIfSupported ();
			Debug.Log("deviceCulture : " + deviceCulture);
			// The device culture applied here is always replaced by the system-language chain
			// below, so the final language comes from that chain.
			if (deviceCulture != null)
			{
				languageManager.ChangeLanguage (deviceCulture);
			}
			else
			{
				Debug.Log("The device language is not available in the current application. Loading default.");
			}
			
			if(languageManager.NumberOfSupportedLanguages  > 0)
			{
				// If we support other languages then we could a language
				// picker box so that the user could choose their culture
				// rather than the one they are currently running their machine at.
				currentLanguageKeys = languageManager.GetAllKeys();
				
				// Get all the languages we support to be used somewhere.
				availableLanguages = languageManager.GetSupportedLanguages();
			}
			else
			{
				Debug.LogError("No languages are created!, Open the Smart Localization plugin at Window->Smart Localization and create your language!");
			}

			SetFont();

			// Holds the SystemLanguage enum name, such as "Korean", not a culture code. The chain
			// below maps it to a code.
			GLOBAL.sLocale =  Application.systemLanguage.ToString();
			// Subscribed after the device-culture change, so only the changes below reach
			// OnLanguageChanged.
			LanguageManager.Instance.OnChangeLanguage += OnLanguageChanged;



			if( GLOBAL.sLocale.Equals("Korean"))
			{
				Debug.Log("ko-KR");
				LanguageManager.Instance.ChangeLanguage("ko-KR");
			}
			else if( GLOBAL.sLocale.Equals("Russian"))
			{
				Debug.Log("ru");
				LanguageManager.Instance.ChangeLanguage("ru");
			}
			else if( GLOBAL.sLocale.Equals("Japanese"))
			{
				Debug.Log("ja");
				LanguageManager.Instance.ChangeLanguage("ja");
			}
			else if( GLOBAL.sLocale.Equals("English"))
			{
				Debug.Log("en");
				LanguageManager.Instance.ChangeLanguage("en");
			}
			else if( GLOBAL.sLocale.Equals("German"))
			{
				Debug.Log("de");
				LanguageManager.Instance.ChangeLanguage("de");
			}
			else if( GLOBAL.sLocale.Equals("Portuguese"))
			{
				Debug.Log("pt");
				LanguageManager.Instance.ChangeLanguage("pt");
			}
			else if( GLOBAL.sLocale.Equals("Spanish"))
			{
				Debug.Log("es-ES");
				LanguageManager.Instance.ChangeLanguage("es-ES");
			}
			else
			{
				// Every unlisted language falls back to "zh-CHT", including Chinese and Unknown.
				LanguageManager.Instance.ChangeLanguage("zh-CHT");
			}
		}
		
		void OnDestroy(){
			Debug.Log("LocalizationMgr OnDestroy");
			// Checked so teardown does not go through Instance when the LanguageManager no longer
			// exists.
			if(LanguageManager.HasInstance){
				LanguageManager.Instance.OnChangeLanguage -= OnLanguageChanged;
			}
		}
		
		void OnLanguageChanged (LanguageManager languageManager){
			Debug.Log("OnLanguageChanged");
			// The key list is reloaded because it belongs to the newly loaded language.
			currentLanguageKeys = languageManager.GetAllKeys();
		}
		
		void SetFont(){
			// The font is fetched once at start and is not refreshed on a language change.
			myFont = LanguageManager.Instance.GetFont("Arial");
		}
		
		public Font GetFont() {
			return myFont;
		}
	}

}
