using System;
using System.Reflection;
using UnityEngine;

namespace Example
{
	public static class Wire
	{
		static readonly MethodInfo addComponent = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes);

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

		public static GameObject[] Children(GameObject parent, string name, int count, bool active = true)
		{
			GameObject[] list = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				list[i] = Child(parent, name + i);
				list[i].SetActive(active);
			}
			return list;
		}

		public static T[] Adds<T>(GameObject parent, string name, int count) where T : Component
		{
			T[] list = new T[count];
			for (int i = 0; i < count; i++)
			{
				list[i] = Add<T>(parent, name + i);
			}
			return list;
		}

		public static Component Add(GameObject go, Type type)
		{
			return (Component)addComponent.MakeGenericMethod(type).Invoke(go, null);
		}

		public static T Fill<T>(T c) where T : Component
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsDefined(typeof(HideInInspector), true) || f.IsDefined(typeof(NonSerializedAttribute), false))
				{
					continue;
				}
				object value = f.GetValue(c);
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
					f.SetValue(c, Add(Child(c.gameObject, f.Name), f.FieldType));
				}
			}
			return c;
		}
	}
}
