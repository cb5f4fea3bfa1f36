/*
 * Stand-in for the Unity engine, not Unity's code: the objects, components, audio, resources,
 * time, screen and application members that the scripts in src/ call, doing their plain work for
 * the player in Player.cs. Nothing is drawn or heard; the player reports what was played.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityPlayer;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Removes a component from its GameObject.</summary>
		public static void Destroy(Object obj)
		{
			Component c = (Component)obj;
			c.gameObject.components.Remove(c);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.components.OfType<T>().ToArray();
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public double due;
		}

		readonly List<Routine> routines = new List<Routine>();

		/// <summary>Runs the routine at once up to its first yield, as Unity does.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Step(new Routine { body = routine });
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		/// <summary>Resumes the routines whose wait is over; the player calls it once a frame.</summary>
		internal void RunDue()
		{
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.due <= Time.now)
					Step(r);
		}

		void Step(Routine r)
		{
			bool more = false;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Player.Report(e);
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = Time.now + (wait != null ? wait.seconds : 0);
			if (!routines.Contains(r))
				routines.Add(r);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		/// <summary>Adds the engine's component of that class name, such as "AudioSource".</summary>
		public Component AddComponent(string className)
		{
			Type type = typeof(GameObject).Assembly.GetType("UnityEngine." + className, true);
			return Add((Component)Activator.CreateInstance(type));
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds, from the WAV header.</summary>
		public float length { get; internal set; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip { get; set; }

		public void Play()
		{
			if (clip != null)
				Player.Log.Add("played " + clip.name);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture2D : Object
	{
		/// <summary>A blank texture: it holds no pixels.</summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/path.wav as an AudioClip or Resources/path.txt as a TextAsset, from beside
		/// the program; null where neither is there.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = name, length = WavLength(File.ReadAllBytes(file + ".wav")) };
			if (File.Exists(file + ".txt"))
				return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			return null;
		}

		/// <summary>The data chunk's size over the fmt chunk's bytes per second.</summary>
		static float WavLength(byte[] wav)
		{
			int bytesPerSecond = 0;
			for (int pos = 12; pos + 8 <= wav.Length; )
			{
				string id = Encoding.ASCII.GetString(wav, pos, 4);
				int size = BitConverter.ToInt32(wav, pos + 4);
				if (id == "fmt ")
					bytesPerSecond = BitConverter.ToInt32(wav, pos + 16);
				else if (id == "data")
					return (float)size / bytesPerSecond;
				pos += 8 + size + (size & 1);
			}
			return 0;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		/// <summary>The player's clock in seconds, for coroutine waits.</summary>
		internal static double now;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return rng.Next(min, max);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application
	{
		public static bool runInBackground { get; set; }

		/// <summary>The level loads when the current event or frame is over.</summary>
		public static void LoadLevel(string name)
		{
			Player.pending = name;
		}

		public static void CancelQuit()
		{
			Player.quitCancelled = true;
		}
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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
}
