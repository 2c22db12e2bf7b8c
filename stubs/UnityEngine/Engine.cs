// Stand-in for the Unity engine: the player loop. Not part of Unity's API; the host (stubs/Host)
// registers scene builders, loads scenes, types commands and steps frames through this class, and
// reads the screen as text: what OnGUI drew, then what the camera would show, by marker.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public const float StepSeconds = 0.02f;

		static readonly string[] VirtualButtons = { "Fire1", "Fire2", "Pause", "Exit" };
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<string> commands = new List<string>();
		static List<string> shownGui = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<string> gui = new List<string>();
		internal static int pendingLevel = -1;
		internal static string buttonDown;
		static int frame;
		static bool pressed;

		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested { get; private set; }
		public static int Scene { get; private set; }
		public static float RealTime { get; private set; }

		/// <summary>
		/// Forgets every scene, object, command and time; static fields of the scripts stay.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			commands.Clear();
			scenes.Clear();
			shownGui = new List<string>();
			Errors.Clear();
			pendingLevel = -1;
			QuitRequested = false;
			RealTime = 0;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		public static void RegisterScene(int index, Action build)
		{
			scenes[index] = build;
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab is never found or updated.
		/// </summary>
		public static GameObject MakePrefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				MakePrefab(child.gameObject);
			}
			return go;
		}

		/// <summary>
		/// Destroys every scene object (OnDestroy), builds scene index, then calls Awake on it.
		/// </summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (MonoBehaviour behaviour in Behaviours(go))
				{
					Send(behaviour, "OnDestroy");
				}
				go.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			Scene = index;
			scenes[index]();
			foreach (GameObject go in objects.ToArray())
			{
				Awake(go);
			}
		}

		internal static void Awake(GameObject go)
		{
			if (!go.ActiveInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in Behaviours(go))
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Awake(child.gameObject);
			}
		}

		public static void Type(string command)
		{
			commands.Add(command.Trim());
		}

		public static string PendingCommand
		{
			get { return commands.Count > 0 ? commands[0] : null; }
		}

		public static int PendingCount
		{
			get { return commands.Count; }
		}

		public static void DropCommand()
		{
			commands.RemoveAt(0);
		}

		/// <summary>
		/// A control of this text is drawn: true once if it is the command waiting, and only one
		/// command is taken a frame.
		/// </summary>
		internal static bool Press(string text)
		{
			if (!pressed && commands.Count > 0 && string.Equals(commands[0], text.Trim(), StringComparison.OrdinalIgnoreCase))
			{
				commands.RemoveAt(0);
				pressed = true;
				return true;
			}
			return false;
		}

		internal static void Quit()
		{
			QuitRequested = true;
			foreach (MonoBehaviour behaviour in Live(false))
			{
				Send(behaviour, "OnApplicationQuit");
			}
		}

		/// <summary>
		/// One frame: Start, FixedUpdate (not while timeScale is 0), Update, coroutines, OnGUI, then
		/// a pending LoadLevel. Time moves on by 0.02 s, scaled.
		/// </summary>
		public static void Step()
		{
			frame++;
			buttonDown = null;
			pressed = false;
			if (commands.Count > 0 && Array.Exists(VirtualButtons, b => string.Equals(b, commands[0], StringComparison.OrdinalIgnoreCase)))
			{
				buttonDown = commands[0];
				commands.RemoveAt(0);
				pressed = true;
			}
			foreach (MonoBehaviour behaviour in Live(false))
			{
				if (!behaviour.started && Alive(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.done)
				{
					continue;
				}
				if (!coroutine.owner.gameObject.ActiveInHierarchy)
				{
					coroutine.done = true;
				}
				else if (coroutine.frame != frame && (coroutine.waitFor == null || coroutine.waitFor.done) && Time.time + 1e-6 >= coroutine.resumeAt)
				{
					Advance(coroutine);
				}
			}
			coroutines.RemoveAll(c => c.done);
			gui = new List<string>();
			Broadcast("OnGUI");
			shownGui = gui;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
			Time.time += StepSeconds * Time.timeScale;
			RealTime += StepSeconds;
		}

		internal static void Advance(Coroutine coroutine)
		{
			coroutine.frame = frame;
			coroutine.waitFor = null;
			coroutine.resumeAt = 0;
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutine.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				coroutine.done = true;
				Report(e);
				return;
			}
			object yielded = coroutine.routine.Current;
			if (yielded is WaitForSeconds wait)
			{
				coroutine.resumeAt = Time.time + wait.seconds;
			}
			else if (yielded is Coroutine other)
			{
				coroutine.waitFor = other;
			}
			else if (yielded is System.Collections.IEnumerator nested)
			{
				coroutine.waitFor = coroutine.owner.StartCoroutine(nested);
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Live(true))
			{
				if (Alive(behaviour))
				{
					Send(behaviour, message);
				}
			}
		}

		static bool Alive(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.ActiveInHierarchy;
		}

		static List<MonoBehaviour> Live(bool startedOnly)
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (MonoBehaviour behaviour in Behaviours(go))
				{
					if (Alive(behaviour) && (behaviour.started || !startedOnly))
					{
						live.Add(behaviour);
					}
				}
			}
			return live;
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					yield return behaviour;
				}
			}
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			(System.Type, string) key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				messages[key] = method;
			}
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Errors.Add(e.ToString());
			Console.Error.WriteLine(e);
		}

		/// <summary>
		/// What OnGUI drew last, then each shown object (an enabled MeshRenderer, a TextMesh or a
		/// Camera) by the empty marker object it sits on; objects on no marker are counted.
		/// </summary>
		public static string ScreenText()
		{
			StringBuilder text = new StringBuilder();
			foreach (string line in shownGui)
			{
				text.Append(line).Append('\n');
			}
			List<GameObject> markers = objects.FindAll(go => go.components.Count == 1 && go.ActiveInHierarchy);
			int unplaced = 0;
			foreach (GameObject go in objects)
			{
				string shown = Shown(go);
				if (shown == null)
				{
					continue;
				}
				GameObject marker = markers.Find(m => Near(m.transform.position, go.transform.position));
				if (marker == null)
				{
					unplaced++;
					continue;
				}
				Transform parent = marker.transform.parent;
				text.Append("  ").Append(shown).Append(" @ ").Append(parent != null ? parent.gameObject.name + "/" : "").Append(marker.name).Append('\n');
			}
			if (unplaced > 0)
			{
				text.Append("  (").Append(unplaced).Append(" more on no marker)\n");
			}
			return text.ToString();
		}

		static string Shown(GameObject go)
		{
			if (!go.ActiveInHierarchy)
			{
				return null;
			}
			TextMesh textMesh = go.GetComponent<TextMesh>();
			if (textMesh != null)
			{
				return go.name + " \"" + textMesh.text + "\"";
			}
			MeshRenderer renderer = go.GetComponent<MeshRenderer>();
			if (renderer != null && renderer.enabled)
			{
				return go.name;
			}
			return go.GetComponent<Camera>() != null ? go.name + " (camera)" : null;
		}

		static bool Near(Vector3 a, Vector3 b)
		{
			return Math.Abs(a.x - b.x) < 1e-4f && Math.Abs(a.y - b.y) < 1e-4f && Math.Abs(a.z - b.z) < 1e-4f;
		}
	}
}
