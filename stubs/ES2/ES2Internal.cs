// Stand-in for Easy Save 2 (ES2Internal): the save file and its format (JSON: primitives, strings, DateTime, BigInteger, Texture2D, arrays, and other types by their instance fields).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace ES2Internal
{
	static class ES2File
	{
		const string FileName = "defaultFile.txt";
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static string loadedPath;
		static JsonObject data;

		static ES2File()
		{
			Host.onReset += () =>
			{
				loadedPath = null;
				data = null;
			};
		}

		static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

		static JsonObject Data
		{
			get
			{
				string path = FilePath;
				if (data == null || path != loadedPath)
				{
					loadedPath = path;
					data = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject() : new JsonObject();
				}
				return data;
			}
		}

		internal static bool Has(string tag) => Data.ContainsKey(tag);

		internal static JsonNode Get(string tag)
		{
			if (!Data.TryGetPropertyValue(tag, out JsonNode node))
				throw new InvalidOperationException("ES2: no data is saved with the tag '" + tag + "' in " + FilePath);
			return node;
		}

		internal static void Set(string tag, JsonNode value)
		{
			JsonObject d = Data;
			d[tag] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
			string temp = loadedPath + ".tmp";
			File.WriteAllText(temp, d.ToJsonString(options));
			File.Move(temp, loadedPath, true);
		}
	}

	static class ES2Format
	{
		const string TypeKey = "$type";
		const int MaxDepth = 64;

		static readonly Dictionary<Type, List<(string, FieldInfo)>> fieldCache = new Dictionary<Type, List<(string, FieldInfo)>>();

		static string Invariant(object v) => Convert.ToString(v, CultureInfo.InvariantCulture);

		internal static JsonNode Write(object value, Type declared, int depth = 0)
		{
			if (value == null || value is Delegate || (value is UnityEngine.Object uo && uo == null)) return null;
			if (depth > MaxDepth) throw new InvalidOperationException("ES2: the data is nested too deeply (a cycle?)");
			Type type = value.GetType();
			switch (value)
			{
				case bool b: return JsonValue.Create(b);
				case string s: return JsonValue.Create(s);
				case Enum e: return JsonValue.Create(Convert.ToInt64(e, CultureInfo.InvariantCulture));
				case float _:
				case double _:
				case char _: return JsonValue.Create(Invariant(value));
				case DateTime dt: return JsonValue.Create(dt.Ticks.ToString(CultureInfo.InvariantCulture) + " " + dt.Kind);
				case BigInteger bi: return JsonValue.Create(bi.ToString(CultureInfo.InvariantCulture));
				case Texture2D tex:
					return new JsonObject
					{
						["width"] = tex.width,
						["height"] = tex.height,
						["format"] = (int)tex.format,
						["pixels"] = Convert.ToBase64String(MemoryMarshal.AsBytes<Color>(tex.GetPixels()))
					};
				case UnityEngine.Object _: return null;
				case Array a:
					var arr = new JsonArray();
					foreach (object item in a) arr.Add(Write(item, type.GetElementType(), depth + 1));
					return arr;
			}
			if (type.IsPrimitive || value is decimal) return JsonValue.Create(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
			var obj = new JsonObject();
			if (type != declared && !(Nullable.GetUnderlyingType(declared) == type)) obj[TypeKey] = type.AssemblyQualifiedName;
			foreach ((string key, FieldInfo f) in Fields(type))
				obj[key] = Write(f.GetValue(value), f.FieldType, depth + 1);
			return obj;
		}

		internal static object Read(JsonNode node, Type type)
		{
			Type underlying = Nullable.GetUnderlyingType(type);
			if (node == null) return type.IsValueType && underlying == null ? RuntimeHelpers.GetUninitializedObject(type) : null;
			if (underlying != null) type = underlying;
			if (type == typeof(bool)) return node.GetValue<bool>();
			if (type == typeof(string)) return node.GetValue<string>();
			if (type.IsEnum) return Enum.ToObject(type, node.GetValue<long>());
			if (type == typeof(DateTime))
			{
				string[] parts = node.GetValue<string>().Split(' ');
				return new DateTime(long.Parse(parts[0], CultureInfo.InvariantCulture), Enum.Parse<DateTimeKind>(parts[1]));
			}
			if (type == typeof(BigInteger)) return BigInteger.Parse(node.GetValue<string>(), CultureInfo.InvariantCulture);
			if (type.IsPrimitive || type == typeof(decimal))
			{
				object raw = node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.GetValue<decimal>();
				return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
			}
			if (type == typeof(Texture2D))
			{
				var tex = new Texture2D(node["width"].GetValue<int>(), node["height"].GetValue<int>(), (TextureFormat)node["format"].GetValue<int>(), false);
				tex.SetPixels(MemoryMarshal.Cast<byte, Color>(Convert.FromBase64String(node["pixels"].GetValue<string>())).ToArray());
				return tex;
			}
			if (typeof(UnityEngine.Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type)) return null;
			if (type.IsArray)
			{
				JsonArray arr = node.AsArray();
				Array a = Array.CreateInstance(type.GetElementType(), arr.Count);
				for (int i = 0; i < arr.Count; i++) a.SetValue(Read(arr[i], type.GetElementType()), i);
				return a;
			}
			JsonObject obj = node.AsObject();
			if (obj.TryGetPropertyValue(TypeKey, out JsonNode typeName)) type = Type.GetType(typeName.GetValue<string>(), true);
			object result = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
				? RuntimeHelpers.GetUninitializedObject(type)
				: Activator.CreateInstance(type, true);
			foreach ((string key, FieldInfo f) in Fields(type))
				if (obj.TryGetPropertyValue(key, out JsonNode fieldNode)) f.SetValue(result, Read(fieldNode, f.FieldType));
			return result;
		}

		static List<(string, FieldInfo)> Fields(Type type)
		{
			if (fieldCache.TryGetValue(type, out List<(string, FieldInfo)> list)) return list;
			list = new List<(string, FieldInfo)>();
			var names = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					list.Add((names.Add(f.Name) ? f.Name : t.Name + "." + f.Name, f));
				}
			}
			fieldCache[type] = list;
			return list;
		}
	}
}
