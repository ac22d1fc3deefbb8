// Stand-in for Easy Save 2 (ES2Internal): the save file and its format (JSON: bool, int, float, strings, DateTime, BigInteger, Texture2D, and other types by their instance fields).
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Reflection;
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
		/// <summary>
		/// This stub writes JSON text, with floats, DateTimes and BigIntegers stored as strings,
		/// unlike Easy Save 2 itself, which writes its own binary format.
		/// </summary>
		internal static JsonNode Write(object value)
		{
			if (value == null || (value is UnityEngine.Object uo && uo == null)) return null;
			switch (value)
			{
				case bool b: return JsonValue.Create(b);
				case string s: return JsonValue.Create(s);
				case int i: return JsonValue.Create(i);
				case float f: return JsonValue.Create(f.ToString(CultureInfo.InvariantCulture));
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
			}
			var obj = new JsonObject();
			foreach (FieldInfo f in Fields(value.GetType()))
				obj[f.Name] = Write(f.GetValue(value));
			return obj;
		}

		internal static object Read(JsonNode node, Type type)
		{
			if (node == null) return null;
			if (type == typeof(bool)) return node.GetValue<bool>();
			if (type == typeof(string)) return node.GetValue<string>();
			if (type == typeof(int)) return node.GetValue<int>();
			if (type == typeof(float)) return float.Parse(node.GetValue<string>(), CultureInfo.InvariantCulture);
			if (type == typeof(DateTime))
			{
				string[] parts = node.GetValue<string>().Split(' ');
				return new DateTime(long.Parse(parts[0], CultureInfo.InvariantCulture), Enum.Parse<DateTimeKind>(parts[1]));
			}
			if (type == typeof(BigInteger)) return BigInteger.Parse(node.GetValue<string>(), CultureInfo.InvariantCulture);
			if (type == typeof(Texture2D))
			{
				var tex = new Texture2D(node["width"].GetValue<int>(), node["height"].GetValue<int>(), (TextureFormat)node["format"].GetValue<int>(), false);
				tex.SetPixels(MemoryMarshal.Cast<byte, Color>(Convert.FromBase64String(node["pixels"].GetValue<string>())).ToArray());
				return tex;
			}
			JsonObject obj = node.AsObject();
			object result = Activator.CreateInstance(type, true);
			foreach (FieldInfo f in Fields(type))
				if (obj.TryGetPropertyValue(f.Name, out JsonNode fieldNode)) f.SetValue(result, Read(fieldNode, f.FieldType));
			return result;
		}

		static FieldInfo[] Fields(Type type) => type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}
}
