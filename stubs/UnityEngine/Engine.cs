// A stand-in for Unity's engine (not Unity itself): the frame loop that the host program drives,
// with time, input and level loading. It draws nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// Builds level N when Application.LoadLevel(N) is called; the host sets it.
		public static Action<int> Level_Builder;
		internal static readonly List<(Object, float)> Doomed = new List<(Object, float)>();

		/// Empties the world for a new game.
		public static void Reset ()
		{
			Objects.Clear();
			Doomed.Clear();
			Physics2D.Touching.Clear();
			Input.Held.Clear();
			Input.Before.Clear();
			Time.time = 0;
			Time.fixedTime = 0;
			Time.deltaTime = Time.fixedDeltaTime;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
		}

		/// One frame: Start, then FixedUpdate and physics for each physics step that the frame's time holds, Update, the due invokes, LateUpdate, then the due destroys.
		public static void Frame ()
		{
			foreach (MonoBehaviour b in live().Where(b => !b.Started))
			{
				b.Started = true;
				send(b, "Start");
			}
			Time.time += Time.deltaTime * Time.timeScale;
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 0.0001f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour b in live()) tick(b, "FixedUpdate");
				Physics2D.step();
			}
			foreach (MonoBehaviour b in live()) tick(b, "Update");
			foreach (MonoBehaviour b in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<MonoBehaviour>()).ToList())
			{
				foreach (Invocation i in b.Invokes.ToList())
				{
					while (i.Due <= Time.time && b.Invokes.Contains(i) && !b.Destroyed)
					{
						i.Due += Math.Max(i.Rate, 0.001f);
						send(b, i.Name);
					}
				}
			}
			foreach (MonoBehaviour b in live()) tick(b, "LateUpdate");
			destroyDue();
			Input.Before = new HashSet<KeyCode>(Input.Held);
		}

		internal static List<MonoBehaviour> live ()
		{
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		private static void tick (MonoBehaviour b, string message)
		{
			if (b.Started && b.enabled && !b.Destroyed && b.gameObject.activeInHierarchy) send(b, message);
		}

		internal static void awake (MonoBehaviour b)
		{
			if (b.Awoken || !b.gameObject.activeInHierarchy) return;
			b.Awoken = true;
			send(b, "Awake");
		}

		/// Calls a message method by name, private or public, as Unity does; an error is logged and the game goes on.
		internal static void send (Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(c.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		internal static void destroyDue ()
		{
			foreach ((Object o, float due) in Doomed.Where(d => d.Item2 <= Time.time).ToList())
			{
				Doomed.Remove((o, due));
				destroy(o);
			}
		}

		internal static void destroy (Object o)
		{
			if (o is Component c)
			{
				c.Destroyed = true;
				c.gameObject.Components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (GameObject d in g.tree().ToList())
			{
				d.Destroyed = true;
				d.Components.ForEach(k => k.Destroyed = true);
				Objects.Remove(d);
			}
			g.transform.SetParent(null);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// Destroys what DontDestroyOnLoad didn't keep, has the host build the level, sends OnLevelWasLoaded, then destroys what that doomed.
		public static void LoadLevel (int level)
		{
			foreach (GameObject g in Engine.Objects.Where(g => g.transform.parent == null && !g.Kept).ToList()) Engine.destroy(g);
			loadedLevel = level;
			Engine.Level_Builder?.Invoke(level);
			foreach (MonoBehaviour b in Engine.live()) Engine.send(b, "OnLevelWasLoaded", level);
			Engine.destroyDue();
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		/// The host's frame length, which may differ from the physics step.
		public static float deltaTime = 0.02f;
		public static float fixedTime;
	}

	/// Fed by the host: the keys held this frame, the left mouse button as KeyCode.Mouse0, and the mouse position.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> Before = new HashSet<KeyCode>();

		public static bool GetKey (KeyCode key) { return Held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return Held.Contains(key) && !Before.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return !Held.Contains(key) && Before.Contains(key); }
		public static bool GetMouseButton (int button) { return GetKey(KeyCode.Mouse0 + button); }
	}

	public enum KeyCode
	{
		None, Space, Comma, Period, Slash, A, C, D, F, Q, R, S, V, W, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, Escape, Mouse0
	}

	public class HideInInspector : Attribute
	{
	}
}
