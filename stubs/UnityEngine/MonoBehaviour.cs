// Stand-in for Unity's engine (UnityEngine): MonoBehaviour, coroutines and the yield instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;
		[NonSerialized] internal Engine.Messages messages;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = null;
			for (Type t = GetType(); t != null && m == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name == methodName && mi.GetParameters().Length == 0 && typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
					{
						m = mi;
						break;
					}
				}
			}
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine;
			try
			{
				routine = (IEnumerator)m.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(e.InnerException ?? e);
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}

		/// <summary>
		/// This stub has only the by-name StopCoroutine, while Unity's MonoBehaviour also has
		/// overloads that take an IEnumerator or a Coroutine.
		/// </summary>
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.methodName == methodName);

		public void StopAllCoroutines() => Engine.StopCoroutines(this, c => true);
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object wait;
		internal float resumeTime;
		internal int yieldFrame;
		internal bool yieldedAtEnd;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
