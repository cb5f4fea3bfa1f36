/*
 * Stand-in for the Unity player, the engine's own part (no Unity API): loads a scene by name as
 * its scene file would, a GameObject with the script named scene + "Code", then runs Awake and
 * Start, and per frame Update, the due coroutines and OnGUI, once per event as Unity does. It
 * keeps what the last Repaint pass drew and logs each clip played, each scene loaded and each
 * exception, which it passes over as Unity's console does. Statics survive a load, as in Unity.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityPlayer
{
	/// <summary>A label, button or toggle as the last Repaint pass drew it.</summary>
	public class Mark
	{
		public string kind;
		/// <summary>The control's number for Click; 0 for a label.</summary>
		public int number;
		public string text;
		/// <summary>The name of the style's background texture, where it has one.</summary>
		public string lit;

		public override string ToString()
		{
			string head = number > 0 ? "[" + number + "] " : "    ";
			return head + text + (lit != null ? "  (lit: " + lit + ")" : "");
		}
	}

	public static class Player
	{
		/// <summary>The seconds of one frame while time passes.</summary>
		public const float FrameTime = 0.1f;

		public static readonly List<Mark> Shown = new List<Mark>();
		public static readonly List<string> Log = new List<string>();
		public static string Scene { get; private set; }
		public static MonoBehaviour Script { get; private set; }

		internal static string pending;
		internal static bool quitCancelled;
		internal static int controls, clicked;

		public static void Load(string scene)
		{
			pending = null;
			if (Script != null)
				Script.StopAllCoroutines();
			Script = null;
			Scene = scene;
			try
			{
				Type type = FindScript(scene + "Code");
				Script = (MonoBehaviour)new GameObject(scene).Add((Component)Activator.CreateInstance(type));
				foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (f.FieldType == typeof(GUISkin))
						f.SetValue(Script, new GUISkin(6));
					if (f.FieldType == typeof(Texture2D))
						f.SetValue(Script, new Texture2D(1, 1) { name = f.Name });
				}
				Log.Add("loaded " + scene);
			}
			catch (Exception e)
			{
				Report(e);
				Shown.Clear();
				return;
			}
			Call("Awake");
			Call("Start");
			Frame(0);
		}

		/// <summary>Clicks the control numbered so on the screen, then runs a frame.</summary>
		public static void Click(int number)
		{
			Pass(EventType.MouseUp, KeyCode.None, number);
			Frame(0);
		}

		public static void Key(KeyCode key)
		{
			Pass(EventType.KeyDown, key, 0);
			Frame(0);
		}

		/// <summary>Lets the seconds pass, a frame at a time.</summary>
		public static void Wait(float seconds)
		{
			for (; seconds > 0; seconds -= FrameTime)
				Frame(Math.Min(FrameTime, seconds));
		}

		/// <summary>Asks the scene to quit: false where its OnApplicationQuit cancels it.</summary>
		public static bool Quit()
		{
			quitCancelled = false;
			Call("OnApplicationQuit");
			if (quitCancelled)
				Log.Add("quit cancelled");
			return !quitCancelled;
		}

		public static void Report(Exception e)
		{
			while (e is TargetInvocationException || e is TypeInitializationException)
				e = e.InnerException;
			string where = e.TargetSite != null ? " at " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name : "";
			Log.Add("exception " + e.GetType().Name + ": " + e.Message + where);
		}

		static void Frame(float seconds)
		{
			if (pending == null && Script != null)
			{
				Time.deltaTime = seconds;
				Time.now += seconds;
				Call("Update");
				Script.RunDue();
				Pass(EventType.Repaint, KeyCode.None, 0);
			}
			if (pending != null)
				Load(pending);
		}

		static void Pass(EventType type, KeyCode key, int click)
		{
			Event.current = new Event { type = type, keyCode = key };
			controls = 0;
			clicked = click;
			if (type == EventType.Repaint)
				Shown.Clear();
			Call("OnGUI");
		}

		static void Call(string method)
		{
			MethodInfo m = Script == null ? null : Script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(Script, null);
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		/// <summary>The script's class, from the scripts' assembly.</summary>
		static Type FindScript(string name)
		{
			Type type = Assembly.Load("Assembly-CSharp").GetType(name);
			if (type == null)
				throw new ArgumentException("no scene " + name);
			return type;
		}
	}
}
