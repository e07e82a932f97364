// Stand-in for the Unity engine (not Unity): values, input, clock and what the device does. Each
// effect on the device (log line, URL, quit, level load, sound) is a report line: see Player.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public record struct Vector2 (float x, float y);

	// Keeps the Euler angles it was made from; nothing is rotated.
	public record struct Quaternion (Vector3 eulerAngles) {
		public static Quaternion identity { get { return new Quaternion(Vector3.zero); } }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion(euler); }
	}

	public record struct Rect (float x, float y, float width, float height);

	public record struct Bounds (Vector3 center);

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode key;
		internal static bool button;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown (KeyCode k) { return k == key; }
		public static bool GetMouseButtonDown (int b) { return b == 0 && button; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int seed { set { random = new System.Random(value); } }
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) { return Math.Clamp(value, min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Player.Report("log: " + message); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void Save () { }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		// Read by the game; the host sets it.
		public static NetworkReachability internetReachability { get; set; }
		public static void OpenURL (string url) { Player.Report("url: " + url); }
		public static void Quit () { Player.Report("quit"); }
		public static void LoadLevel (string name) { Player.Report("load: " + name); }
		public static void LoadLevel (int index) { Player.Report("load: " + index); }
	}

	// Reads the whole URL (file:// or http://) when made; a PNG also gives a texture of its size.
	public class WWW {
		public string text { get; }
		public string error { get; }
		public Texture2D texture { get; }

		public WWW (string url) {
			try {
				byte[] data = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath)
					: new HttpClient().GetByteArrayAsync(url).GetAwaiter().GetResult();
				text = Encoding.UTF8.GetString(data);
				if (data.Length >= 24 && Encoding.ASCII.GetString(data, 1, 3) == "PNG")
					texture = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
