//... Stand-in for the game engine (UnityEngine): its values, services and the components that the
//... scripts use. Clips and sounds are blank placeholders: they play until they are stopped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		//... degrees, turned about z, then x, then y
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float s = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees(double radians)
		{
			double d = radians * 180 / Math.PI;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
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

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		//... the shortest turn from current to target, in degrees from -180 to 180
		public static float DeltaAngle(float current, float target)
		{
			float d = (target - current) % 360;
			return d > 180 ? d - 360 : d <= -180 ? d + 360 : d;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub; Unity reports the real screen's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		/// <summary>
		/// These are plain fields that Engine.Frame sets; in Unity, time and deltaTime are
		/// read-only and only timeScale can be set.
		/// </summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		//... the fingers down this frame, fed by the host
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.scene; } }

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		//... no browser here: the URL is printed
		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}

	//... kept across scene loads; Save writes them to a file in the working folder, read at the next start
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		static PlayerPrefs()
		{
			if (File.Exists(file))
				foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')))
					if (line[0] == "int")
						ints[line[1]] = int.Parse(line[2]);
					else
						strings[line[1]] = line[2];
		}

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static string GetString(string key, string defaultValue) { return strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }

		public static void Save()
		{
			// Only an explicit Save writes the file here; Unity also saves PlayerPrefs when the
			// application quits.
			File.WriteAllLines(file, ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
		}

		//... the host's show
		public static string Describe()
		{
			return string.Join(", ", ints.Select(p => p.Key + "=" + p.Value).Concat(strings.Select(p => p.Key + "=\"" + p.Value + "\"")));
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public AnimationClip clip;
	}

	public class Animation : Component
	{
		public AnimationClip clip;
		public AnimationCullingType cullingType;
		public AnimationClip playing { get; private set; }
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		//... clips are made by name
		public AnimationState this[string name]
		{
			get
			{
				// Any name makes a clip here; Unity's indexer gives null for a name it has no clip
				// for.
				if (!states.ContainsKey(name))
					states[name] = new AnimationState { clip = new AnimationClip { name = name } };
				return states[name];
			}
		}

		public void Play() { playing = clip; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string name) { return playing && playing.name == name; }
	}
}
