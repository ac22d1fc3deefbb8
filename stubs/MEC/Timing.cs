// Stand-in for More Effective Coroutines (MEC): Timing runs IEnumerator<float> coroutines in the player loop; a yielded value is the game time to resume at.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
	public class Timing
	{
		sealed class Routine
		{
			public IEnumerator<float> body;
			public float resumeAt;
			public int bornFrame;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static bool hooked;

		/// <summary>
		/// In this stub the method returns nothing, unlike MEC, whose RunCoroutine returns a
		/// CoroutineHandle.
		/// </summary>
		public static void RunCoroutine(IEnumerator<float> coroutine)
		{
			if (coroutine == null) return;
			if (!hooked)
			{
				hooked = true;
				Host.AddFrameHook(Update);
				Host.onReset += () => routines.Clear();
			}
			var r = new Routine { body = coroutine, bornFrame = Time.frameCount };
			routines.Add(r);
			Step(r);
		}

		public static float WaitForSeconds(float waitTime) => Time.time + waitTime;

		public static int KillCoroutines()
		{
			int n = routines.Count;
			routines.Clear();
			return n;
		}

		static void Step(Routine r)
		{
			try
			{
				if (r.body.MoveNext())
				{
					r.resumeAt = float.IsNaN(r.body.Current) ? 0f : r.body.Current;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			routines.Remove(r);
		}

		static void Update()
		{
			float now = Time.time + 0.0001f;
			foreach (Routine r in routines.ToArray())
			{
				if (r.bornFrame == Time.frameCount || r.resumeAt > now || !routines.Contains(r)) continue;
				Step(r);
			}
		}
	}
}
