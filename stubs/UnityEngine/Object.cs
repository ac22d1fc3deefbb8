// Stand-in for Unity's engine (UnityEngine): Object, with Unity's null semantics, Instantiate, Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;

		[NonSerialized] string objectName;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal int instanceId = ++nextId;

		public virtual string name
		{
			get => objectName;
			set => objectName = value;
		}

		internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && destroyed;
		}

		public override int GetHashCode() => instanceId;

		public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Engine.Destroy(obj);

		public static void DestroyObject(Object obj) => Destroy(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (IsNull(go)) return;
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.dontDestroy = true;
		}

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);

		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, position, rotation);

		internal Object ShallowCopy()
		{
			var copy = (Object)MemberwiseClone();
			copy.instanceId = ++nextId;
			copy.destroyed = false;
			return copy;
		}
	}

	static class Cloner
	{
		sealed class RefComparer : IEqualityComparer<object>
		{
			public static readonly RefComparer Instance = new RefComparer();
			public new bool Equals(object a, object b) => ReferenceEquals(a, b);
			public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// Only a memberwise copy is made here, so array, list and class fields are shared
				// with the original; Unity instead copies such an object through its serializer,
				// giving the clone its own copies of serialized data.
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var map = new Dictionary<object, object>(RefComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			var created = new List<GameObject>();
			GameObject root = CopyTree(source, null, map, pairs, created);
			root.name = source.name + "(Clone)";

			foreach (var pair in pairs)
				CopyFields(pair.Key, pair.Value, map);

			Transform rt = root.transform;
			rt.localPosition = position ?? source.transform.position;
			rt.localRotation = rotation ?? source.transform.rotation;

			Engine.Register(created);
			if (original is Component c) return (Object)map[c];
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parentCopy, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> created)
		{
			var go = new GameObject(src.name, true);
			created.Add(go);
			go.activeSelfValue = src.activeSelfValue;
			go.tagValue = src.tagValue;
			map[src] = go;
			if (parentCopy != null) go.transform.Attach(parentCopy);
			foreach (Component sc in src.components)
			{
				if (sc.destroyed) continue;
				Component cc;
				if (sc is Transform) cc = go.transform;
				else
				{
					cc = (Component)Activator.CreateInstance(sc.GetType(), true);
					cc.gameObjectValue = go;
					go.components.Add(cc);
				}
				map[sc] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(sc, cc));
			}
			foreach (Transform child in src.transform.children.ToArray())
			{
				if (child.destroyed) continue;
				CopyTree(child.gameObject, go.transform, map, pairs, created);
			}
			return go;
		}

		static FieldInfo[] Fields(Type t)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(t, out var fields)) return fields;
				var list = new List<FieldInfo>();
				for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				{
					foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Every instance field not marked NonSerialized is copied, private ones
						// included, whereas Unity's Instantiate copies only serialized fields
						// (public or SerializeField) and leaves the rest as the new object's
						// construction sets them.
						if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
						if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						list.Add(f);
					}
				}
				fields = list.ToArray();
				fieldCache[t] = fields;
				return fields;
			}
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				object v = f.GetValue(src);
				if (v is IEnumerable && !(v is string) && !(v is Array) && !IsList(v.GetType())) continue;
				f.SetValue(dst, Remap(v, map));
			}
		}

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : uo;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (map.TryGetValue(v, out var done)) return done;
			if (v is Array arr)
			{
				var copy = Array.CreateInstance(t.GetElementType(), arr.Length);
				map[v] = copy;
				for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
				return copy;
			}
			if (IsList(t))
			{
				var list = (IList)Activator.CreateInstance(t);
				map[v] = list;
				foreach (object item in (IList)v) list.Add(Remap(item, map));
				return list;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t))
			{
				object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true)
					: RuntimeHelpers.GetUninitializedObject(t);
				map[v] = copy;
				CopyFields(v, copy, map);
				return copy;
			}
			// A reference to an object whose class is not marked Serializable is carried over as
			// is, so clone and original share it; Unity's serializer does not copy such a field at
			// all.
			return v;
		}
	}
}
