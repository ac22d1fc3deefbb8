// The host's part: the command loop on standard input that stands for the player's touches, keys and the phone.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// Parses the options, boots the game, then runs one command per input line until input
		/// ends, a quit command arrives or the game asks to quit; Game.Quit runs in each of these
		/// cases. Returns 2 for a bad option, before booting.
		/// </summary>
		public static int Main(string[] args)
		{
			string save = Path.Combine(Directory.GetCurrentDirectory(), "save");
			SystemLanguage lang = SystemLanguage.English;
			RuntimePlatform platform = RuntimePlatform.Android;
			for (int i = 0; i < args.Length; i++)
			{
				// Each option needs a following value; a trailing option without one prints the
				// usage, as an unknown option does.
				if (args[i] == "--save" && i + 1 < args.Length)
				{
					save = args[++i];
				}
				else if (args[i] == "--lang" && i + 1 < args.Length)
				{
					if (!Enum.TryParse(args[++i], true, out lang))
					{
						Console.Error.WriteLine("unknown language: " + args[i]);
						return 2;
					}
				}
				else if (args[i] == "--platform" && i + 1 < args.Length)
				{
					if (!Enum.TryParse(args[++i], true, out platform))
					{
						Console.Error.WriteLine("unknown platform: " + args[i]);
						return 2;
					}
				}
				else
				{
					Console.Error.WriteLine("usage: Example [--lang LANGUAGE] [--save DIR] [--platform IPhonePlayer] < commands");
					return 2;
				}
			}

			Game.Boot(save, lang, platform);
			string line;
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			{
				// Splits into at most four words, so the last one keeps its spaces: "press Obj Say
				// hello there" gives w[3] = "hello there", which Press receives as its argument
				// text.
				string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
				// Blank lines and lines starting with # are skipped without being echoed.
				if (w.Length == 0 || w[0].StartsWith("#"))
				{
					continue;
				}
				Console.WriteLine("> " + line.Trim());
				try
				{
					if (!Run(w))
					{
						break;
					}
				}
				catch (Exception e)
				{
					// A failing command prints its error and the loop reads on.
					Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
				}
			}
			Game.Quit();
			return 0;
		}

		/// <summary>
		/// Uses invariant culture, so coordinates always take a decimal point.
		/// </summary>
		static float F(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		static bool Run(string[] w)
		{
			switch (w[0])
			{
				case "wait":
					Game.Wait(w.Length > 1 ? F(w[1]) : Game.FrameTime);
					break;
				case "tap":
					if (w.Length > 2)
					{
						Game.Tap(F(w[1]), F(w[2]));
					}
					else
					{
						Game.Tap();
					}
					break;
				case "swipe":
					// The four-word split leaves the last coordinates joined: "swipe 1 2 3 4"
					// gives w[3] = "3 4", so the words are joined and split again into four
					// numbers.
					string[] s = string.Join(" ", w, 1, w.Length - 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Game.Swipe(F(s[0]), F(s[1]), F(s[2]), F(s[3]));
					break;
				case "press":
					object r = Game.Press(w[1], w[2], w.Length > 3 ? w[3] : null);
					if (r != null)
					{
						Console.WriteLine("= " + r);
					}
					break;
				case "back":
					Game.Back();
					break;
				case "load":
					Game.Load(w[1]);
					break;
				case "show":
					Console.Write(Game.Show());
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("unknown command: " + w[0]);
					break;
			}
			return true;
		}
	}
}
