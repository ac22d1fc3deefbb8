// Stand-in for Unity's engine (UnityEngine.UI, UnityEngine.Events): the uGUI components and UnityEvent; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
	{
		Color colorValue = Color.white;

		public virtual Color color
		{
			get => colorValue;
			set => colorValue = value;
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string textValue = "";

		public Font font;

		public virtual string text
		{
			get => textValue;
			set => textValue = value ?? "";
		}
	}

	public class Image : MaskableGraphic
	{
		float fillAmountValue = 1f;

		public Sprite sprite;

		public float fillAmount
		{
			get => fillAmountValue;
			set => fillAmountValue = Mathf.Clamp01(value);
		}
	}

	public class Selectable : UnityEngine.EventSystems.UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		float valueField;

		public float value
		{
			get => valueField;
			set => valueField = Mathf.Clamp01(value);
		}
	}

	public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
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
		public void Invoke(T0 arg0) { }
	}
}
