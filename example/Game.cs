// The host's part: boots the game, runs frames and delivers touches, button presses and the back key; prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using HedgehogTeam.EasyTouch;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace Example
{
	/// <summary>
	/// Static entry points for the command loop. Boot resets and starts the game. Each input helper
	/// feeds one event and then runs exactly one frame, so the game reacts before the next command.
	/// Press calls a method by reflection, and Show reads the state back as text.
	/// </summary>
	public static class Game
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>
		/// Every writable static field in GLOBAL's assembly, paired with the value read on the
		/// first Boot; null until then.
		/// </summary>
		static List<KeyValuePair<FieldInfo, object>> statics;

		public static void Boot(string saveDir, SystemLanguage lang = SystemLanguage.English, RuntimePlatform platform = RuntimePlatform.Android)
		{
			// Boot can run more than once in one process: the host is reset and the recorded
			// static fields are written back before anything of the next game is built.
			Host.Reset();
			RestoreStatics();
			Directory.CreateDirectory(saveDir);
			Application.persistentDataPath = Path.GetFullPath(saveDir);
			Application.systemLanguage = lang;
			Application.platform = platform;
			Scenes.Register();
			Prefabs.Register();
			Host.LoadScene("Logo");
		}

		/// <summary>
		/// The first call only records the fields; later calls write the records back. Example: a
		/// static that held 0 at the first Boot and reached 500 in play is 0 again after the next
		/// Boot.
		/// </summary>
		static void RestoreStatics()
		{
			if (statics == null)
			{
				statics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Type t in typeof(GLOBAL).Assembly.GetTypes())
				{
					// Static fields of an open generic type cannot be read without type arguments,
					// so such types are skipped.
					if (t.ContainsGenericParameters)
					{
						continue;
					}
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsLiteral || f.IsInitOnly)
						{
							continue;
						}
						statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
					}
				}
				return;
			}
			foreach (KeyValuePair<FieldInfo, object> kv in statics)
			{
				kv.Key.SetValue(null, kv.Value);
			}
		}

		public static void Quit()
		{
			Host.Reset();
		}

		/// <summary>
		/// Rounds to whole frames, with at least one: 1 s gives 30 frames, and 0.01 s gives
		/// round(0.3) = 0, which is raised to 1. The loop stops early once the game asks to quit.
		/// </summary>
		public static void Wait(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !Host.QuitRequested; i++)
			{
				Host.Frame(FrameTime);
			}
		}

		public static void Tap(float x = 360, float y = 640)
		{
			EasyTouch.FeedTouch(new Vector2(x, y));
			Host.Frame(FrameTime);
		}

		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			EasyTouch.FeedSwipe(new Vector2(x1, y1), new Vector2(x2, y2));
			Host.Frame(FrameTime);
		}

		public static void Back()
		{
			Host.PressKey(KeyCode.Escape);
			Host.Frame(FrameTime);
		}

		public static void Load(string scene)
		{
			Host.LoadScene(scene);
		}

		static IEnumerable<Component> ComponentsOf(GameObject go)
		{
			foreach (Component c in go.GetComponentsInChildren<Component>())
			{
				if (c != null && c.gameObject == go)
				{
					yield return c;
				}
			}
		}

		/// <summary>
		/// Components that are not Behaviours, such as Transform, always count as enabled.
		/// </summary>
		static bool IsEnabled(Component c)
		{
			return !(c is Behaviour b) || b.enabled;
		}

		static bool Under(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
			{
				if (t == ancestor)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only while the popup blocker is active in the hierarchy, the component shares the
		/// popup manager's root, and it lies outside goParent, the Popups object from
		/// Scenes.AddPopupMgr. Components under other roots are never blocked.
		/// </summary>
		static bool Blocked(Component c)
		{
			Prj.Popup.PopupMgr popups = Prj.Popup.PopupMgr.Inst;
			if (popups == null || popups.gBlocker == null || !popups.gBlocker.activeInHierarchy)
			{
				return false;
			}
			return c.transform.root == popups.transform.root && !Under(c.transform, popups.goParent.transform);
		}

		/// <summary>
		/// Candidates come in two passes: first components on active objects named objectOrClass
		/// (or with the (Clone) suffix Unity gives instantiated copies), then enabled components
		/// under every active root whose type name or full name matches. The first candidate that
		/// has a fitting public method, is not behind a popup and is not refused by a scene button
		/// is invoked, and its result is returned.
		/// </summary>
		public static object Press(string objectOrClass, string method, string arg = null)
		{
			string[] args = string.IsNullOrEmpty(arg) ? new string[0] : arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			List<Component> found = new List<Component>();
			foreach (GameObject go in Host.Objects)
			{
				if ((go.name == objectOrClass || go.name == objectOrClass + "(Clone)") && go.activeInHierarchy)
				{
					found.AddRange(ComponentsOf(go));
				}
			}
			foreach (GameObject go in Host.Objects)
			{
				if (go.transform.parent == null && go.activeInHierarchy)
				{
					foreach (Component c in go.GetComponentsInChildren<Component>())
					{
						Type t = c.GetType();
						if ((t.Name == objectOrClass || t.FullName == objectOrClass) && IsEnabled(c))
						{
							found.Add(c);
						}
					}
				}
			}
			Component blocked = null;
			string refused = null;
			foreach (Component c in found)
			{
				MethodInfo m = Find(c.GetType(), method, args.Length);
				// When no overload takes the split arguments, a method with one string parameter
				// gets the whole text, so "Big Tom" becomes one argument. args stays replaced for
				// the candidates after this one.
				if (m == null && args.Length > 1)
				{
					m = Find(c.GetType(), method, 1);
					if (m == null || m.GetParameters()[0].ParameterType != typeof(string))
					{
						continue;
					}
					args = new[] { arg };
				}
				if (m == null)
				{
					continue;
				}
				if (Blocked(c))
				{
					blocked = blocked ?? c;
					continue;
				}
				string why = Refused(c, method, args);
				if (why != null)
				{
					refused = refused ?? why;
					continue;
				}
				return Call(c, m, args);
			}
			// A refusal wins over a blocked candidate: it is printed and null is returned instead
			// of an exception.
			if (refused != null)
			{
				Console.WriteLine("not pressed: " + refused);
				return null;
			}
			if (blocked != null)
			{
				throw new InvalidOperationException(Host.PathOf(blocked.gameObject) + " is behind the open popup " + Prj.Popup.PopupMgr.Inst.curIdx);
			}
			throw new ArgumentException("no active object or component '" + objectOrClass + "' with a method " + method + "(" + args.Length + " argument(s))");
		}

		/// <summary>
		/// Looks for SceneButtons that target c with this method and, when the button has an arg,
		/// with the same space-joined arguments. One active, interactable match allows the call. If
		/// all matches are hidden or not interactable, the first one's path and state is the
		/// reason. With no match at all, the call is allowed too.
		/// </summary>
		static string Refused(Component c, string method, string[] args)
		{
			string why = null;
			foreach (GameObject go in Host.Objects)
			{
				SceneButton b = go.GetComponent<SceneButton>();
				if (b == null || b.target != c || b.method != method || (b.arg != null && b.arg != string.Join(" ", args)))
				{
					continue;
				}
				if (go.activeInHierarchy && b.interactable)
				{
					return null;
				}
				why = why ?? Host.PathOf(go) + (go.activeInHierarchy ? " is not interactable" : " is hidden");
			}
			return why;
		}

		/// <summary>
		/// Returns the first public instance method named name whose non-optional parameters number
		/// at most argc and whose parameters in all number at least argc. Example: M(int a, int b =
		/// 0) fits argc 1 or 2, but not 0 or 3.
		/// </summary>
		static MethodInfo Find(Type t, string name, int argc)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.Name != name)
				{
					continue;
				}
				ParameterInfo[] ps = m.GetParameters();
				int required = 0;
				foreach (ParameterInfo p in ps)
				{
					if (!p.IsOptional)
					{
						required++;
					}
				}
				if (argc >= required && argc <= ps.Length)
				{
					return m;
				}
			}
			return null;
		}

		static object Call(Component c, MethodInfo m, string[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
			}
			try
			{
				return m.Invoke(c, values);
			}
			catch (TargetInvocationException e)
			{
				// Rethrows the method's own exception with its stack, so the error line names that
				// exception rather than TargetInvocationException; the bare throw after it is
				// never reached.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Strings pass through unchanged. Enums take a number or a name in any case. A bool is
		/// true only for "1" or "true" in any case, so "yes" is false. Other types go through
		/// ChangeType with invariant culture, so "1.5" reads the same in every locale.
		/// </summary>
		static object Convert(string s, Type t)
		{
			if (t == typeof(string))
			{
				return s;
			}
			if (t.IsEnum)
			{
				return int.TryParse(s, out int n) ? Enum.ToObject(t, n) : Enum.Parse(t, s, true);
			}
			if (t == typeof(bool))
			{
				return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
			}
			// An int that is not a number is taken as a member name of an enum nested in DEFINE,
			// and the first such enum gives its value; for example "SLIDE_MUSCLE" becomes
			// (int)DEFINE.SLIDE.SLIDE_MUSCLE. With no match, ChangeType throws FormatException.
			if (t == typeof(int) && !int.TryParse(s, out _))
			{
				foreach (Type e in typeof(DEFINE).GetNestedTypes())
				{
					if (e.IsEnum && Enum.IsDefined(e, s))
					{
						return (int)Enum.Parse(e, s);
					}
				}
			}
			return System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			string last = null;
			int repeat = 0;
			foreach (GameObject go in Host.Objects)
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				Text t = go.GetComponent<Text>();
				if (t == null || !t.enabled || string.IsNullOrEmpty(t.text))
				{
					continue;
				}
				string line = Host.PathOf(go) + ": " + t.text.Replace("\n", " / ");
				// A line equal to the one before is only counted: three in a row print once with
				// (x3). Each line's newline is written by the Repeat call that closes it, and with
				// no text lines at all nothing is written.
				if (line == last)
				{
					repeat++;
					continue;
				}
				Repeat(sb, repeat);
				sb.Append(line);
				last = line;
				repeat = 1;
			}
			Repeat(sb, repeat);
			sb.Append("scene ").Append(Host.CurrentScene);
			sb.Append(" | energy ").Append(Figure(GLOBAL.fEnergy));
			sb.Append(" | money ").Append(Figure(GLOBAL.fMoney));
			sb.Append(" | jewels ").Append(GLOBAL.iJewel);
			sb.Append(" | muscle points ").Append(Figure(GLOBAL.iMusclePoint));
			sb.Append(" | mental level ").Append(GLOBAL.MentalStat != null ? GLOBAL.MentalStat.iLevel : 0);
			if (GLOBAL.bFever)
			{
				sb.Append(" | fever ").Append(GLOBAL.fFeverTime.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)).Append(" s");
			}
			SoundMgr sound = SoundMgr.Inst;
			if (sound != null)
			{
				if (sound.bgmAudio != null && sound.bgmAudio.isPlaying && sound.bgmAudio.clip != null)
				{
					sb.Append(" | music ").Append(sound.bgmAudio.clip.name);
				}
				if (sound.sfxObjects != null && sound.sfxObjects.Count > 0)
				{
					sb.Append(" | effects ").Append(sound.sfxObjects.Count);
				}
			}
			if (GLOBAL.bPopupShow && Prj.Popup.PopupMgr.Inst != null)
			{
				sb.Append(" | popup ").Append(Prj.Popup.PopupMgr.Inst.curIdx);
			}
			if (GLOBAL.bSlideShow && Prj.Slide.SlideMgr.Inst != null)
			{
				sb.Append(" | slide ").Append(Prj.Slide.SlideMgr.Inst.curIdx);
			}
			sb.Append('\n');
			return sb.ToString();
		}

		static void Repeat(StringBuilder sb, int count)
		{
			if (count > 1)
			{
				sb.Append(" (x").Append(count).Append(')');
			}
			if (count > 0)
			{
				sb.Append('\n');
			}
		}

		static string Figure(T_BigInteger v)
		{
			return v.ToString();
		}
	}
}
