// Stand-in of Unity's value types, assets, built-in components and services (UnityEngine), with
// only the members that the scripts call. Nothing is rendered or simulated: components keep the
// state the scripts set, and say what happened in the log.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static Vector2 zero => default;
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x}, {y})";
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble is below 1, so this float Range never returns max, unlike Unity, whose float
		/// Random.Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// The values live only in memory for one run, unlike Unity, which keeps PlayerPrefs
		/// between runs.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280×720, unlike Unity, which reports the real screen or window
		/// size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	// An orthographic camera: what lies in its rectangle is in view.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		internal bool Sees(Vector3 p) => Math.Abs(p.x - transform.position.x) <= orthographicSize * aspect && Math.Abs(p.y - transform.position.y) <= orthographicSize;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) => this.text = text;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) => name = width + "x" + height;
		public void ReadPixels(Rect source, int destX, int destY) => Debug.Log("Screen captured into " + name);
		public void Apply() { }
	}

	public class Animator : Behaviour
	{
		public string state;
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound " + clip?.name + " played at " + position);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collider2D : Behaviour { }

	// Fetches its URL for real; error is set when that fails.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task fetch;
		public string error { get; private set; }

		public WWW(string url) => fetch = Fetch(url);
		async Task Fetch(string url)
		{
			try {
				(await client.GetAsync(url)).EnsureSuccessStatusCode();
			} catch (Exception e) {
				error = e.Message;
			}
		}
		internal bool Finish()
		{
			fetch.Wait();
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}
}
