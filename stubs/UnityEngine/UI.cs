// Stand-in for Unity's engine (UnityEngine.UI, UnityEngine.Events): the uGUI components and UnityEvent; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		Color colorValue = Color.white;

		public virtual Color color
		{
			get => colorValue;
			set => colorValue = value;
		}
	}

	public class Text : Graphic
	{
		string textValue = "";

		public Font font;

		public virtual string text
		{
			get => textValue;
			set => textValue = value ?? "";
		}
	}

	public class Image : Graphic
	{
		float fillAmountValue = 1f;

		public Sprite sprite;

		public float fillAmount
		{
			get => fillAmountValue;
			set => fillAmountValue = Mathf.Clamp01(value);
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}

	public class ScrollRect : MonoBehaviour
	{
		public Scrollbar verticalScrollbar;
	}
}

namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		/// <summary>
		/// Does nothing, so no listener ever runs, unlike Unity's UnityEvent, which calls its
		/// listeners.
		/// </summary>
		public void Invoke(T0 arg0) { }
	}
}
