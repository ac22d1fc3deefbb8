// The host's part: builds scene objects and wires their fields as Unity's scene and prefab files would.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Wire
	{
		/// <summary>
		/// A null parent leaves the object at the scene root. Passing false for worldPositionStays
		/// keeps its local values, so it sits at the parent's origin.
		/// </summary>
		public static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.SetParent(parent.transform, false);
			}
			return go;
		}

		public static T Add<T>(GameObject parent, string name) where T : Component
		{
			return Child(parent, name).AddComponent<T>();
		}

		public static GameObject[] Named(GameObject parent, bool active, params string[] names)
		{
			GameObject[] list = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				list[i] = Child(parent, names[i]);
				list[i].SetActive(active);
			}
			return list;
		}

		/// <summary>
		/// Names are the base plus an index, so ("Tank", 3) gives Tank0, Tank1 and Tank2, all set
		/// to the same active state.
		/// </summary>
		public static GameObject[] Children(GameObject parent, string name, int count, bool active = true)
		{
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				names[i] = name + i;
			}
			return Named(parent, active, names);
		}

		public static Text Label(GameObject parent, string name, string text)
		{
			Text t = Add<Text>(parent, name);
			t.text = text;
			return t;
		}

		/// <summary>
		/// Puts the button on go itself rather than on a new child, and only stores the target,
		/// method and argument.
		/// </summary>
		public static SceneButton Button(GameObject go, Component target, string method, string arg = null)
		{
			SceneButton b = go.AddComponent<SceneButton>();
			b.target = target;
			b.method = method;
			b.arg = arg;
			return b;
		}

		/// <summary>
		/// Gives each public instance field that is still null, and not marked HideInInspector or
		/// NonSerialized, a new child named after the field. A GameObject field gets the child
		/// itself, a Transform or RectTransform field gets its transform, and a component type from
		/// a UnityEngine namespace, such as Image or Text, gets a freshly added component. Fields
		/// of other types, arrays included, stay null.
		/// </summary>
		public static T Fill<T>(T c) where T : Component
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsDefined(typeof(HideInInspector), true) || f.IsDefined(typeof(NonSerializedAttribute), false))
				{
					continue;
				}
				object value = f.GetValue(c);
				// Unity objects go through Unity's own null check, so a destroyed one counts as
				// missing and is replaced.
				if (value is UnityEngine.Object o ? o != null : value != null)
				{
					continue;
				}
				if (f.FieldType == typeof(GameObject))
				{
					f.SetValue(c, Child(c.gameObject, f.Name));
				}
				else if (f.FieldType == typeof(Transform) || f.FieldType == typeof(RectTransform))
				{
					f.SetValue(c, Child(c.gameObject, f.Name).transform);
				}
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Namespace != null && f.FieldType.Namespace.StartsWith("UnityEngine"))
				{
					f.SetValue(c, Child(c.gameObject, f.Name).AddComponent(f.FieldType));
				}
			}
			return c;
		}
	}

	public class SceneButton : Button
	{
		public Component target;
		public string method;
		public string arg;
	}
}
