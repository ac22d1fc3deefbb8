// Stand-in for Unity's engine (UnityEngine): Time, Application, Debug, Input, Screen and Resources.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float fixedTime { get; private set; }
		public static float fixedDeltaTime { get; private set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;

		static float frameDelta;

		internal static void ResetClock()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = fixedTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}

		/// <summary>
		/// deltaTime here is the full step times timeScale, with no cap, whereas Unity clamps it to
		/// Time.maximumDeltaTime.
		/// </summary>
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void BeginFixed()
		{
			fixedTime += fixedDeltaTime;
			frameDelta = deltaTime;
			deltaTime = fixedDeltaTime;
		}

		internal static void EndFixed() => deltaTime = frameDelta;
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Dumbbell");
		public static int targetFrameRate { get; set; } = -1;

		public static void Quit() => Engine.quit = true;

		/// <summary>
		/// Only prints the link; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + (message ?? "Null"));

		public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));

		public static void LogException(Exception exception) => Engine.Report(exception);
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 portrait size, whatever the display, unlike Unity, which reports the
		/// real screen.
		/// </summary>
		public static int width { get; } = 720;
		public static int height { get; } = 1280;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Load(path, null);

		public static T Load<T>(string path) where T : Object => Engine.Load(path, typeof(T)) as T;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; private set; }
		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; } = true;

		internal void Queue() => progress = 0.9f;

		internal void Finish()
		{
			isDone = true;
			progress = 1f;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			Engine.QueueScene(sceneName, op);
			return op;
		}
	}
}
