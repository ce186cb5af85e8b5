// Stand-in for the Unity engine's player loop (stand-in only API): keeps every GameObject, calls the script messages, runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		private const BindingFlags MessageFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Invocation> invokes = new List<Invocation>();
		private static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static int suspended;

		// Exceptions that escaped script messages and coroutines (logged, as Unity does, and kept for tests).
		public static readonly List<Exception> Errors = new List<Exception>();

		private sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double at;
			public float repeat;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static IEnumerable<GameObject> Objects()
		{
			return objects.ToArray();
		}

		internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || (!includeInactive && !go.activeInHierarchy))
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					yield return go;
				}
				foreach (Component c in go.components.ToArray())
				{
					if (!c.destroyed && type.IsInstanceOfType(c))
					{
						yield return c;
					}
				}
			}
		}

		private static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					yield return mb;
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				foreach (MonoBehaviour mb in Behaviours(child.gameObject))
				{
					yield return mb;
				}
			}
		}

		// Brings Awake/OnEnable/OnDisable up to date with the object's active state; held back while a scene is built.
		internal static void Sync(GameObject go)
		{
			if (suspended == 0)
			{
				foreach (MonoBehaviour mb in Behaviours(go))
				{
					Sync(mb);
				}
			}
		}

		internal static void Sync(MonoBehaviour mb)
		{
			if (suspended > 0 || mb.destroyed || mb.gameObject == null)
			{
				return;
			}
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (!active)
			{
				Coroutine.Stop(mb, c => true);
			}
			bool shouldLive = active && mb.enabled && !mb.destroyed;
			if (shouldLive != mb.live)
			{
				mb.live = shouldLive;
				Send(mb, shouldLive ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Added(Component component)
		{
			if (component is MonoBehaviour mb)
			{
				Sync(mb);
			}
		}

		public static object Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo method = Find(target.GetType(), message);
			if (method == null)
			{
				return null;
			}
			try
			{
				object[] call = method.GetParameters().Length == args.Length ? args : new object[method.GetParameters().Length];
				return method.Invoke(target, call);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		private static MethodInfo Find(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo found))
			{
				for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(MessageFlags))
					{
						if (m.Name == name && !m.IsGenericMethodDefinition)
						{
							found = m;
							break;
						}
					}
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		// Calls a message (e.g. "OnApplicationPause", true) on every script of every active object.
		public static void SendToAll(string message, params object[] args)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy)
					{
						Send(mb, message, args);
					}
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, at = Time.scaledClock + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, Time.scaledClock + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					if (c != go.transform)
					{
						DestroyNow(c);
					}
				}
				go.transform.parent = null;
				go.transform.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			// Destroying a Transform here destroys its whole GameObject, while Unity refuses to
			// destroy a Transform component and logs an error instead.
			if (obj is Transform t && !t.gameObject.destroyed)
			{
				DestroyNow(t.gameObject);
				return;
			}
			if (obj is MonoBehaviour mb)
			{
				if (mb.live)
				{
					mb.live = false;
					Send(mb, "OnDisable");
				}
				Coroutine.Stop(mb, c => true);
				CancelInvoke(mb, null);
				if (mb.awoken)
				{
					Send(mb, "OnDestroy");
				}
			}
			obj.destroyed = true;
			if (obj is Component component && !(obj is Transform))
			{
				component.gameObject.components.Remove(component);
			}
		}

		// Runs one frame: Start, Update, invokes, coroutines, LateUpdate, end-of-frame coroutines, destruction, scene loads.
		public static void Frame()
		{
			if (Networking.UnityWebRequest.InFlight)
			{
				System.Threading.Thread.Sleep((int)(Time.Step * 1000f));
			}
			Time.Advance();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && mb.live)
				{
					mb.started = true;
					if (Send(mb, "Start") is IEnumerator routine && mb.gameObject.activeInHierarchy)
					{
						Coroutine.Start(mb, routine, "Start");
					}
				}
			}
			Each(live, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at > Time.scaledClock + 1e-6 || !invokes.Contains(i))
				{
					continue;
				}
				if (i.repeat > 0f)
				{
					i.at += i.repeat;
				}
				else
				{
					invokes.Remove(i);
				}
				if (!i.target.destroyed)
				{
					Send(i.target, i.method);
				}
			}
			Coroutine.RunPhase(false);
			Each(live, "LateUpdate");
			Coroutine.RunPhase(true);
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
			{
				if (d.Value <= Time.scaledClock + 1e-6)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			}
			SceneManager.LoadPending();
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour mb && mb.live)
					{
						live.Add(mb);
					}
				}
			}
			return live;
		}

		private static void Each(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour mb in live)
			{
				if (mb.live && mb.started)
				{
					Send(mb, message);
				}
			}
		}

		// Runs frames until that much simulated (unscaled) time has passed.
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 30.0);
			for (int i = 0; i < frames && !Application.hasQuit; i++)
			{
				Frame();
			}
		}

		// Builds objects as a scene does: scripts wake only when the build is done, after blank placeholders are filled.
		public static void Build(Action build)
		{
			HashSet<GameObject> before = new HashSet<GameObject>(objects);
			suspended++;
			List<GameObject> built;
			try
			{
				build();
				built = objects.FindAll(go => !before.Contains(go));
				foreach (GameObject go in built)
				{
					foreach (Component c in go.components.ToArray())
					{
						Placeholders.Fill(c);
					}
				}
			}
			finally
			{
				suspended--;
			}
			foreach (GameObject go in built)
			{
				if (go.transform.parent == null || before.Contains(go.transform.parent.gameObject))
				{
					Sync(go);
				}
			}
		}

		// Destroys everything and resets time, input, audio, network, scenes and errors (for tests).
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects.Clear();
			invokes.Clear();
			doomed.Clear();
			Coroutine.Clear();
			Errors.Clear();
			Time.Reset();
			Input.Reset();
			AudioListener.pause = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			SceneManager.Reset();
			Application.hasQuit = false;
		}
	}
}
