// Stand-in for Unity's engine: vectors, random numbers, time, input, screen, application, saved prefs, GUI as text, animator and sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static Vector2 right = new Vector2(1, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0), right = new Vector3(1, 0), up = new Vector3(0, 1);

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		/// <summary>
		/// A zero vector becomes NaN here, being divided by its zero length; Unity instead sets a
		/// vector too short to normalize to zero.
		/// </summary>
		public void Normalize()
		{
			this *= 1 / (float)Math.Sqrt(sqrMagnitude);
		}

		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion { w = 1 };

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * (float)Math.PI / 360, sin = (float)Math.Sin(half);
			return new Quaternion { x = axis.x * sin, y = axis.y * sin, z = axis.z * sin, w = (float)Math.Cos(half) };
		}

		// Turns v: v + 2w(q x v) + q x 2(q x v).
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Always one 1/60 s step scaled by timeScale, unlike Unity, where it is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step * timeScale; } }
	}

	// Set by the host: held axes, buttons gone down this frame, the device's tilt.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> down = new HashSet<string>();
		public static Vector3 acceleration;

		/// <summary>
		/// An axis the host never set reads 0 here; Unity throws an ArgumentException for an axis
		/// not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600, where Unity reports the real window size.
		/// </summary>
		public const int width = 800, height = 600;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int loadedLevel;
		public static bool quit;

		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		public static void Quit()
		{
			quit = true;
		}
	}

	// Kept as key=value lines in a file in the working directory.
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, float> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, float>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			float value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetFloat(string key, float value)
		{
			Dictionary<string, float> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public class GUIStyle
	{
	}

	// Draws each control as a text line; a button is clicked in the frame the host names its text.
	public static class GUI
	{
		public static List<string> lines = new List<string>();
		public static string click;

		static void Draw(string kind, Rect position, string text)
		{
			lines.Add($"{kind} [{position.x:0} {position.y:0} {position.width:0} {position.height:0}] {text}");
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text);
			return text == click;
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
	}

	public class AudioClip : Object
	{
	}

	// Plays by printing its clip's name.
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}
}
