// Stand-in for Unity's engine (UnityEngine): textures, sprites, fonts, audio, cameras, renderers, animation, physics and web requests; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		[NonSerialized] protected int widthValue;
		[NonSerialized] protected int heightValue;

		public int width => widthValue;

		public int height => heightValue;
	}

	public sealed class Texture2D : Texture
	{
		Color[] pixels;

		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			widthValue = Math.Max(1, width);
			heightValue = Math.Max(1, height);
			format = textureFormat;
			pixels = new Color[widthValue * heightValue];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
			name = "";
		}

		void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= widthValue || y >= heightValue) return;
			pixels[y * widthValue + x] = color;
		}

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != pixels.Length) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available");
			Array.Copy(colors, pixels, pixels.Length);
		}

		/// <summary>
		/// Every pixel in the source rectangle is filled with one flat colour: the active
		/// RenderTexture's clear colour, or black. Unity copies the pixels that were actually
		/// rendered. A screenshot from this stub is therefore a single solid colour.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color screen = RenderTexture.active != null ? RenderTexture.active.clearColor : Camera.ScreenColor;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, screen);
		}

		public void Apply() { }

		public byte[] EncodeToPNG() => Png.Encode(widthValue, heightValue, pixels, format != TextureFormat.RGB24);

		internal bool LoadImage(byte[] data)
		{
			if (!Png.Decode(data, out int w, out int h, out Color[] decoded)) return false;
			widthValue = w;
			heightValue = h;
			pixels = decoded;
			return true;
		}
	}

	public sealed class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		internal Color clearColor = Camera.ScreenColor;

		public RenderTexture(int width, int height, int depth)
		{
			widthValue = width;
			heightValue = height;
		}
	}

	public sealed class WebCamTexture : Texture
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No camera device is opened. Size is fixed at 640x480, and Play only sets isPlaying and
		/// logs the call. In Unity the texture shows live frames from the device.
		/// </summary>
		public WebCamTexture()
		{
			widthValue = 640;
			heightValue = 480;
		}

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("WebCamTexture.Play");
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// Rect, pivot and pixelsPerUnit are ignored, and the sprite takes the whole texture and
		/// its name. Unity uses these arguments to define the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, name = texture != null ? texture.name : "" };
		}
	}

	public sealed class Font : Object
	{
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts exactly one second here, so isPlaying goes false one second after Play
		/// or PlayOneShot unless loop is set. Unity reports the clip's real length.
		/// </summary>
		public float length { get; } = 1f;
	}

	public sealed class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		[NonSerialized] bool playing;
		[NonSerialized] float endTime;

		public bool isPlaying => playing && !destroyed && (loop || Time.unscaledTime < endTime);

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			endTime = Time.unscaledTime + clip.length;
		}

		public void PlayOneShot(AudioClip oneShot) => PlayOneShot(oneShot, 1f);

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot == null) return;
			float end = Time.unscaledTime + oneShot.length;
			if (!playing || loop || end > endTime) endTime = end;
			if (!playing) loop = false;
			playing = true;
		}

		public void Stop() => playing = false;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public sealed class Animator : Behaviour
	{
		/// <summary>
		/// Both Play overloads do nothing, so no animation state changes. The same holds for
		/// ParticleSystem.Play below.
		/// </summary>
		public void Play(string stateName) { }

		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public sealed class ParticleSystem : Component
	{
		public void Play(bool withChildren) { }
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;

		/// <summary>
		/// Only velocity and angular velocity are integrated over the fixed step. There is no
		/// gravity, drag or collision, whereas Unity's 2D physics applies gravity by default.
		/// </summary>
		internal void Step(float dt)
		{
			Transform t = transform;
			t.position = t.position + new Vector3(velocity.x * dt, velocity.y * dt, 0f);
			if (angularVelocity != 0f)
			{
				Vector3 e = t.eulerAngles;
				t.eulerAngles = new Vector3(e.x, e.y, e.z + angularVelocity * dt);
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		internal static readonly Color ScreenColor = new Color(0f, 0f, 0f, 1f);

		public int cullingMask = -1;
		public RenderTexture targetTexture;

		/// <summary>
		/// If no enabled camera carries the MainCamera tag, this stub returns the first enabled
		/// camera it finds. Unity returns null in that case.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in All())
				{
					if (c.gameObject.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public static Camera[] allCameras => All().ToArray();

		static List<Camera> All()
		{
			var list = new List<Camera>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Camera cam && !cam.destroyed && cam.enabled) list.Add(cam);
			}
			return list;
		}

		/// <summary>
		/// Screen mapping assumes an unrotated orthographic camera of size 5 centred on its
		/// position, whatever the camera's real settings. For example, with a 1080-pixel-high
		/// screen one world unit maps to 108 pixels.
		/// </summary>
		const float OrthographicSize = 5f;

		static float PixelsPerUnit => Screen.height / (2f * OrthographicSize);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 cam = transform.position;
			float k = PixelsPerUnit;
			return new Vector3((position.x - cam.x) * k + Screen.width / 2f, (position.y - cam.y) * k + Screen.height / 2f, position.z - cam.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 cam = transform.position;
			float k = PixelsPerUnit;
			return new Vector3((position.x - Screen.width / 2f) / k + cam.x, (position.y - Screen.height / 2f) / k + cam.y, position.z + cam.z);
		}

		public void Render()
		{
			if (targetTexture != null) targetTexture.clearColor = ScreenColor;
		}
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		/// <summary>
		/// Names are never checked against defined layers. Each new name is handed the next layer
		/// number from 8 upward in first-seen order, so the first name gives 1&lt;&lt;8. Unity
		/// skips names that are not defined layers.
		/// </summary>
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				if (!layers.TryGetValue(n, out int l)) layers[n] = l = 8 + layers.Count;
				mask |= 1 << l;
			}
			return mask;
		}
	}

	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
			var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, tex.EncodeToPNG());
		}
	}

	public sealed class WWW
	{
		readonly byte[] bytes;

		public bool isDone => true;

		public WWW(string url)
		{
			if (url.StartsWith("file://"))
			{
				string path = url.Substring("file://".Length);
				try
				{
					bytes = File.ReadAllBytes(path);
				}
				catch (Exception e)
				{
					Console.WriteLine("WWW: " + e.Message);
					bytes = new byte[0];
				}
			}
			else
			{
				Console.WriteLine("WWW: " + url);
				bytes = new byte[0];
			}
		}

		public void LoadImageIntoTexture(Texture2D texture)
		{
			texture?.LoadImage(bytes);
		}
	}

	static class Png
	{
		static uint[] crcTable;

		static uint Crc(byte[] data, int start, int count)
		{
			if (crcTable == null)
			{
				var table = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					table[n] = c;
				}
				crcTable = table;
			}
			uint crc = 0xFFFFFFFFu;
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}

		static void WriteUInt(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24));
			s.WriteByte((byte)(v >> 16));
			s.WriteByte((byte)(v >> 8));
			s.WriteByte((byte)v);
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteUInt(s, (uint)data.Length);
			var buf = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) buf[i] = (byte)type[i];
			Array.Copy(data, 0, buf, 4, data.Length);
			s.Write(buf, 0, buf.Length);
			WriteUInt(s, Crc(buf, 0, buf.Length));
		}

		static byte ToByte(float f) => (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f);

		internal static byte[] Encode(int width, int height, Color[] pixels, bool alpha)
		{
			int channels = alpha ? 4 : 3;
			var raw = new byte[(width * channels + 1) * height];
			int o = 0;
			for (int row = 0; row < height; row++)
			{
				raw[o++] = 0;
				int y = height - 1 - row;
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					raw[o++] = ToByte(c.r);
					raw[o++] = ToByte(c.g);
					raw[o++] = ToByte(c.b);
					if (alpha) raw[o++] = ToByte(c.a);
				}
			}
			byte[] idat;
			using (var ms = new MemoryStream())
			{
				using (var z = new ZLibStream(ms, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
				idat = ms.ToArray();
			}
			using (var png = new MemoryStream())
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				var ihdr = new byte[13];
				ihdr[0] = (byte)(width >> 24); ihdr[1] = (byte)(width >> 16); ihdr[2] = (byte)(width >> 8); ihdr[3] = (byte)width;
				ihdr[4] = (byte)(height >> 24); ihdr[5] = (byte)(height >> 16); ihdr[6] = (byte)(height >> 8); ihdr[7] = (byte)height;
				ihdr[8] = 8;
				ihdr[9] = (byte)(alpha ? 6 : 2);
				Chunk(png, "IHDR", ihdr);
				Chunk(png, "IDAT", idat);
				Chunk(png, "IEND", new byte[0]);
				return png.ToArray();
			}
		}

		static int ReadInt(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];

		internal static bool Decode(byte[] data, out int width, out int height, out Color[] pixels)
		{
			width = height = 0;
			pixels = null;
			if (data == null || data.Length < 33 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
			int colorType = 0, bitDepth = 0;
			var idat = new MemoryStream();
			for (int p = 8; p + 8 <= data.Length;)
			{
				int len = ReadInt(data, p);
				string type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int body = p + 8;
				if (len < 0 || body + len > data.Length) return false;
				if (type == "IHDR")
				{
					width = ReadInt(data, body);
					height = ReadInt(data, body + 4);
					bitDepth = data[body + 8];
					colorType = data[body + 9];
				}
				else if (type == "IDAT") idat.Write(data, body, len);
				else if (type == "IEND") break;
				p = body + len + 4;
			}
			int channels = colorType == 6 ? 4 : colorType == 2 ? 3 : 0;
			if (bitDepth != 8 || channels == 0 || width <= 0 || height <= 0) return false;
			int stride = width * channels;
			var raw = new byte[(stride + 1) * height];
			idat.Position = 0;
			using (var z = new ZLibStream(idat, CompressionMode.Decompress))
			{
				int read = 0;
				while (read < raw.Length)
				{
					int n = z.Read(raw, read, raw.Length - read);
					if (n <= 0) return false;
					read += n;
				}
			}
			pixels = new Color[width * height];
			for (int row = 0; row < height; row++)
			{
				int y = height - 1 - row;
				for (int x = 0; x < width; x++)
				{
					int i = row * (stride + 1) + 1 + x * channels;
					pixels[y * width + x] = new Color(raw[i] / 255f, raw[i + 1] / 255f, raw[i + 2] / 255f, channels == 4 ? raw[i + 3] / 255f : 1f);
				}
			}
			return true;
		}
	}
}
