// Stand-in for Unity's engine (UnityEngine): GameObject, Component, Behaviour, Transform and RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfValue = true;
		[NonSerialized] internal bool isAsset;
		[NonSerialized] internal bool dontDestroy;
		[NonSerialized] internal string tagValue = "Untagged";
		[NonSerialized] readonly Transform transformValue;

		public GameObject(string name) : this(name, false)
		{
			Engine.Register(new List<GameObject> { this });
		}

		internal GameObject(string name, bool raw)
		{
			this.name = name;
			isAsset = Engine.prefabDepth > 0;
			// Every object gets a RectTransform here, even outside a canvas, whereas Unity gives a
			// plain GameObject a Transform.
			transformValue = new RectTransform();
			transformValue.gameObjectValue = this;
			this.components.Add(transformValue);
		}

		public Transform transform => transformValue;

		/// <summary>
		/// Any string is accepted, unlike Unity, which throws for a tag not defined in the tag
		/// manager.
		/// </summary>
		public string tag
		{
			get => tagValue;
			set => tagValue = value;
		}

		public bool activeSelf => activeSelfValue;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformValue; t != null; t = t.parentValue)
					if (!t.gameObject.activeSelfValue) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (isAsset || destroyed) return;
			if (!value && before) Engine.Deactivate(this);
			if (value && activeInHierarchy) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType)) return transformValue;
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObjectValue = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			return default;
		}

		internal T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in Walk())
			{
				T t = go.GetComponent<T>();
				if (t != null) return t;
			}
			return default;
		}

		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			foreach (GameObject go in Walk())
				list.AddRange(go.GetComponents<T>());
			return list.ToArray();
		}

		List<GameObject> Walk() => activeInHierarchy ? Engine.Tree(this, true) : new List<GameObject>();

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy && go.tagValue == tag) return go;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectValue;
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool deferred;

		public GameObject gameObject => gameObjectValue;

		public Transform transform => gameObjectValue?.transform;

		public override string name
		{
			get => gameObjectValue?.name;
			set { if (gameObjectValue != null) gameObjectValue.name = value; }
		}

		public T GetComponent<T>() => gameObjectValue.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		[NonSerialized] internal bool enableNotified;

		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				Engine.EnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled => enabledValue && !destroyed && gameObjectValue != null && gameObjectValue.activeInHierarchy;
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentValue;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		Vector3 localPositionValue;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;

		public Vector3 localPosition
		{
			get => localPositionValue;
			set => localPositionValue = value;
		}

		public Vector3 position
		{
			// Only adds the parent's position and ignores its rotation and scale, which Unity
			// applies.
			get => parentValue == null ? localPositionValue : parentValue.position + localPositionValue;
			set => localPositionValue = parentValue == null ? value : value - parentValue.position;
		}

		public Quaternion localRotation
		{
			get => localRotationValue;
			set => localRotationValue = value;
		}

		public Quaternion rotation
		{
			get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
			set => localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localScale
		{
			get => localScaleValue;
			set => localScaleValue = value;
		}

		public Transform parent
		{
			get => parentValue;
			set => SetParent(value, true);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentValue != null) t = t.parentValue;
				return t;
			}
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentValue)) return;
			for (Transform t = p; t != null; t = t.parentValue)
				if (ReferenceEquals(t, this)) return;
			GameObject go = gameObjectValue;
			bool before = go.activeInHierarchy;
			Vector3 wp = position;
			Quaternion wr = rotation;
			Attach(p);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
			}
			bool after = go.activeInHierarchy;
			if (go.isAsset || go.destroyed || before == after) return;
			if (after) Engine.Activate(go);
			else Engine.Deactivate(go);
		}

		internal void Attach(Transform p)
		{
			parentValue?.children.Remove(this);
			parentValue = p;
			p?.children.Add(this);
		}

		public Transform Find(string n)
		{
			Transform cur = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.children)
				{
					if (!c.destroyed && c.gameObjectValue.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// Just the local x and y, unlike Unity, where anchors and pivot also shape the anchored
		/// position.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
