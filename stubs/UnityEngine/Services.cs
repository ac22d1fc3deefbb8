// Stand-in for Unity's engine (UnityEngine, UnityEngine.Analytics): Social (sign-in: the local user signs in at once), the Android bridge and Analytics; nothing leaves the machine, calls are printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Social
	{
		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser => user;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Social.ReportScore " + score + " " + board);
			// Nothing is sent; the callback just reports whether the local user has signed in.
			callback?.Invoke(user.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Social.ReportProgress " + achievementID + " " + progress);
			callback?.Invoke(user.authenticated);
		}

		public static void ShowAchievementsUI() => Console.WriteLine("Social.ShowAchievementsUI");

		public static void ShowLeaderboardUI() => Console.WriteLine("Social.ShowLeaderboardUI");

		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public LocalUser()
			{
				Host.onReset += () => authenticated = false;
			}

			public void Authenticate(Action<bool> callback)
			{
				Console.WriteLine("Social.localUser.Authenticate");
				// Sign-in succeeds at once with no dialog or network, and the callback gets true
				// synchronously, unlike Unity's platform sign-in, which can fail or answer later.
				authenticated = true;
				callback?.Invoke(true);
			}
		}
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(Show)) + ")");
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(AndroidJavaObject) && className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (FieldType)(object)new AndroidJavaObject("currentActivity");
			// Any other class, field or type gives the default value instead of reading a Java
			// static field.
			return default;
		}

		static string Show(object o) => o == null ? "null" : o is string s ? "\"" + s + "\"" : Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("Analytics " + customEventName + Format(eventData));
			return AnalyticsResult.Ok;
		}

		internal static string Format(IDictionary<string, object> data)
		{
			if (data == null || data.Count == 0) return "";
			return " {" + string.Join(", ", data.Select(p => p.Key + ": " + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture))) + "}";
		}
	}

	public static class AnalyticsEvent
	{
		public static AnalyticsResult Custom(string eventName, IDictionary<string, object> eventData = null)
		{
			Console.WriteLine("AnalyticsEvent " + eventName + Analytics.Format(eventData));
			return AnalyticsResult.Ok;
		}
	}
}
