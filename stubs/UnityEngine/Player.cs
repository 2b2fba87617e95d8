// Stand-in for the Unity engine (not the engine): the player loop that runs the scene's scripts a
// frame at a time, the mouse for the next frame, game time, and the platform services the scripts
// call (Debug.Log and Application.ExternalEval print to standard output).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		internal static float time;
		internal static bool clicked, dragged;
		internal static float clickX, clickY, dragX, dragY;

		// The GUI calls of the last frame, one line each: kind, screen rect, text or texture, font
		// size and GUI.color's alpha.
		public static readonly List<string> Drawn = new List<string>();

		public static void Clear()
		{
			scene.Clear();
			behaviours.Clear();
			started.Clear();
			routines.Clear();
			time = 0;
			clicked = dragged = false;
			Application.platform = RuntimePlatform.WindowsWebPlayer;
		}

		// A left click at a screen point, for the next frame.
		public static void Click(float x, float y)
		{
			clicked = true;
			clickX = x;
			clickY = y;
		}

		// A right-button drag by these "Mouse X" and "Mouse Y" deltas, for the next frame.
		public static void Drag(float dx, float dy)
		{
			dragged = true;
			dragX = dx;
			dragY = dy;
		}

		// Start once for each new behaviour, then Update, the coroutines, OnGUI; then game time
		// advances by Time.deltaTime.
		public static void Frame()
		{
			frame++;
			Drawn.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (started.Add(b))
					Call(b, "Start");
			foreach (MonoBehaviour b in behaviours.ToArray())
				Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && time >= r.wakeAt)
					Step(r);
			GUI.color = Color.white;
			foreach (MonoBehaviour b in behaviours.ToArray())
				Call(b, "OnGUI");
			time += Time.deltaTime;
			clicked = dragged = false;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(r => r.owner == owner);
		}

		// Runs to the next yield: WaitForSeconds waits game time, any other yield one frame.
		static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.wakeAt = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	public static class Time
	{
		public static float deltaTime => 1f / 64;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Input
	{
		public static bool GetMouseButton(int button)
		{
			return button == 1 && Player.dragged;
		}

		public static float GetAxis(string axisName)
		{
			if (!Player.dragged)
				return 0;
			return axisName == "Mouse X" ? Player.dragX : axisName == "Mouse Y" ? Player.dragY : 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { WindowsWebPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer;

		// Prints the script as the hosting web page would receive it.
		public static void ExternalEval(string script)
		{
			Console.WriteLine("page: " + script);
		}
	}

	public static class Screen
	{
		public static int width => 1024;
		public static int height => 768;
	}
}
