// Stand-in for Smart Localization (SmartLocalization): the LanguageManager singleton with the game's cultures, the device culture and language changes.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;
		public string englishName;

		public SmartCultureInfo(string languageCode, string englishName)
		{
			this.languageCode = languageCode;
			this.englishName = englishName;
		}

		public override string ToString() => languageCode + " (" + englishName + ")";
	}

	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	public class LanguageManager
	{
		static LanguageManager instance;

		static readonly Dictionary<SystemLanguage, string> deviceCultures = new Dictionary<SystemLanguage, string>
		{
			{ SystemLanguage.Korean, "ko-KR" }, { SystemLanguage.Russian, "ru" }, { SystemLanguage.Japanese, "ja" },
			{ SystemLanguage.English, "en" }, { SystemLanguage.German, "de" }, { SystemLanguage.Portuguese, "pt" },
			{ SystemLanguage.Spanish, "es-ES" }, { SystemLanguage.Chinese, "zh-CHT" }, { SystemLanguage.ChineseTraditional, "zh-CHT" }
		};

		readonly List<SmartCultureInfo> cultures = new List<SmartCultureInfo>
		{
			new SmartCultureInfo("en", "English"),
			new SmartCultureInfo("ko-KR", "Korean (Korea)"),
			new SmartCultureInfo("ru", "Russian"),
			new SmartCultureInfo("ja", "Japanese"),
			new SmartCultureInfo("de", "German"),
			new SmartCultureInfo("pt", "Portuguese"),
			new SmartCultureInfo("es-ES", "Spanish (Spain)"),
			new SmartCultureInfo("zh-CHT", "Chinese (Traditional)")
		};

		public ChangeLanguageEventHandler OnChangeLanguage;

		static LanguageManager()
		{
			Host.onReset += () => instance = null;
		}

		LanguageManager()
		{
		}

		public static LanguageManager Instance => instance ??= new LanguageManager();

		public static bool HasInstance => instance != null;

		public int NumberOfSupportedLanguages => cultures.Count;

		public List<SmartCultureInfo> GetSupportedLanguages() => new List<SmartCultureInfo>(cultures);

		/// <summary>
		/// Always empty here; Smart Localization returns the keys of the loaded language.
		/// </summary>
		public List<string> GetAllKeys() => new List<string>();

		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			return deviceCultures.TryGetValue(Application.systemLanguage, out string code) ? Find(code) : null;
		}

		public void ChangeLanguage(SmartCultureInfo cultureInfo)
		{
			if (cultureInfo != null) ChangeLanguage(cultureInfo.languageCode);
		}

		/// <summary>
		/// Only checks the code and raises OnChangeLanguage; no language file is loaded, unlike
		/// Smart Localization.
		/// </summary>
		public void ChangeLanguage(string languageName)
		{
			SmartCultureInfo culture = Find(languageName);
			if (culture == null)
			{
				Debug.LogError("LanguageManager: the language " + languageName + " is not supported");
				return;
			}
			OnChangeLanguage?.Invoke(this);
		}

		public Font GetFont(string key) => Resources.Load<Font>(key);

		SmartCultureInfo Find(string languageCode) => cultures.Find(c => c.languageCode == languageCode);
	}
}
