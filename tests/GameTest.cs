/*
 * Gives each game test its own temporary save folder and drives the game through the static Game
 * and Host helpers. Boot, NewGame, SavedGame and Reboot start the game there and wait for
 * Host.CurrentScene to reach a given scene. SavedGame builds a finished-tutorial save and reloads
 * it. Save plants ES2 values between a quit and the next boot. Dispose asserts that no errors were
 * logged, then quits and deletes the folder even when that assertion fails. Parallel runs are
 * turned off for the assembly because all tests share this static state.
 */
using System;
using System.IO;
using Example;
using ELNOVO.Global;
using ELNOVO.Manager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dumbbell.Tests
{
	public abstract class GameTest : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance keeps every test's ES2 files apart.
		/// </summary>
		protected readonly string sSaveDir = Path.Combine(Path.GetTempPath(), "dumbbell-tests", Guid.NewGuid().ToString("N"));

		protected void Boot(SystemLanguage _lang = SystemLanguage.English, RuntimePlatform _platform = RuntimePlatform.Android)
		{
			Game.Boot(sSaveDir, _lang, _platform);
			WaitFor(() => Host.CurrentScene == "Game" || Host.CurrentScene == "Intro", 5);
		}

		protected void NewGame()
		{
			Game.Boot(sSaveDir);
			WaitFor(() => Host.CurrentScene == "Game", 20);
			Game.Wait(0.5f);
		}

		/// <summary>
		/// The edit runs after the tutorial flags and today's sNowdate are set, so it can override
		/// them. It also runs before SaveData, so its values are written and then loaded by Reboot.
		/// </summary>
		protected void SavedGame(Action _edit = null)
		{
			NewGame();
			GLOBAL.bTutoCompleted = true;
			GLOBAL.tutoIdx = 12;
			GLOBAL.tutoIdx1 = DEFINE.TUTO_MAX + 1;
			for (int i = 0; i < GLOBAL.bTutoProcess.Length; i++)
			{
				GLOBAL.bTutoProcess[i] = true;
			}
			GLOBAL.sNowdate = DateTime.Now.ToString("yyyy/MM/dd");
			if (_edit != null)
			{
				_edit();
			}
			DataMgr.Inst.SaveData();
			Reboot();
		}

		protected void Reboot()
		{
			Assert.Empty(Host.Errors);
			Game.Quit();
			Game.Boot(sSaveDir);
			WaitFor(() => Host.CurrentScene == "Game", 5);
			Game.Wait(0.5f);
		}

		protected void Save<T>(string _key, T _value)
		{
			Application.persistentDataPath = Path.GetFullPath(sSaveDir);
			ES2.Save<T>(_value, _key);
		}

		protected static void WaitFor(Func<bool> _done, float _fMaxSeconds)
		{
			// Time is counted in simulated frames, not wall-clock time. The final assert runs the
			// predicate once more, so a timeout message names the scene that was reached.
			for (float t = 0; t < _fMaxSeconds && !_done(); t += Game.FrameTime)
			{
				Game.Wait(Game.FrameTime);
			}
			Assert.True(_done(), "timed out after " + _fMaxSeconds + " s in scene " + Host.CurrentScene);
		}

		protected static string Capture(Action _act)
		{
			TextWriter old = Console.Out;
			StringWriter sw = new StringWriter();
			Console.SetOut(sw);
			try
			{
				_act();
			}
			finally
			{
				Console.SetOut(old);
			}
			return sw.ToString();
		}

		protected static void WatchAd()
		{
			Game.Press("AdsMgr", "HandleShowResult", "0");
			Game.Wait(1);
		}

		public void Dispose()
		{
			try
			{
				Assert.Empty(Host.Errors);
			}
			finally
			{
				Game.Quit();
				if (Directory.Exists(sSaveDir))
				{
					Directory.Delete(sSaveDir, true);
				}
			}
		}
	}
}
