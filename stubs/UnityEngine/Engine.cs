// Stand-in for the rest of the Unity engine that the game touches: camera, screen, sprites,
// textures, resources, 2D physics queries, input, time, application, console and audio.
// Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = ".";
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The pointer as the host sets it (Host.SetPointer); no multi-touch.</summary>
	public static class Input
	{
		internal static bool mHeld, mDown, mUp;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mUp; }
		/// <summary>
		/// Always zero here, with an empty touches array, so only the mouse path works; Unity
		/// reports the current touches on touch devices.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; }
		}

		/// <summary>
		/// The orthographic flag and the camera's rotation are not used, so every camera maps as an
		/// unrotated orthographic one; Unity projects perspective cameras through their field of
		/// view.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 pos = transform.position;
			return new Vector3(pos.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, pos.y + (p.y / Screen.height * 2 - 1) * orthographicSize, pos.z + p.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 pos = transform.position;
			return new Vector3(((p.x - pos.x) / (orthographicSize * aspect) + 1) / 2, ((p.y - pos.y) / orthographicSize + 1) / 2, p.z - pos.z);
		}
	}

	/// <summary>A blank sprite one world unit square.</summary>
	public class Sprite : Object
	{
		public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		/// <summary>
		/// Copies nothing, unlike Unity, which reads the active render target into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// <summary>The texture keeps no pixels: each one reads blank, and a set pixel is not kept.</summary>
		public Color GetPixelBilinear(float u, float v) { return new Color(); }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }

		/// <summary>A valid PNG of the texture's size; its pixels are blank.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			writeChunk(png, "IHDR", bigEndian(width).Concat(bigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			writeChunk(png, "IDAT", raw.ToArray());
			writeChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] bigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void writeChunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(bigEndian(data.Length), 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(bigEndian((int)~crc), 0, 4);
		}
	}

	/// <summary>Assets by path, as the host puts them there; none by default.</summary>
	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static T Load<T>(string path) where T : Object { Object o; return assets.TryGetValue(path, out o) ? o as T : null; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the colliders whose box holds the point and whose layer
		/// is in the mask.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			// Direction and distance are never used, even when non-zero, and only unrotated
			// BoxCollider2D boxes are tested; Unity casts along the ray and tests every 2D
			// collider type.
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (GameObject go in Host.mObjects.ToList())
			{
				if (!go || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (BoxCollider2D box in go.mComponents.OfType<BoxCollider2D>())
				{
					Vector3 scale = go.transform.lossyScale;
					Vector2 center = go.transform.position + Vector3.Scale(scale, box.offset);
					if (box.enabled && Math.Abs(origin.x - center.x) <= Math.Abs(box.size.x * scale.x) / 2 && Math.Abs(origin.y - center.y) <= Math.Abs(box.size.y * scale.y) / 2)
						hits.Add(new RaycastHit2D { collider = box });
				}
			}
			return hits.ToArray();
		}
	}

	public class AudioClip : Object { }

	/// <summary>Keeps what plays; a sound that starts is written to the console.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Stays true after Play until Stop is called; in Unity it turns false once a non-looping
		/// clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log("AudioSource plays " + (clip ? clip.name : "nothing") + (loop ? " (loop)" : "")); }
		public void Stop() { isPlaying = false; Debug.Log("AudioSource stops " + (clip ? clip.name : "nothing")); }
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("AudioSource plays " + oneShot.name); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The game imports this namespace and uses nothing from it.</summary>
	internal class EventSystem { }
}
