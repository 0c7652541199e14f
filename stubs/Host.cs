// Host is the stand-in's own engine (not a Unity name): it plays Unity's part for the example and
// the tests. Step() runs one frame: Awake and Start for new active scripts, trigger messages,
// mouse messages, Update, due Invokes and coroutines, then destroys and level loads at the frame's
// end. Press, Move and Release drive the pointer, each one frame long.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		class Timer { public MonoBehaviour owner; public string method; public IEnumerator routine; public double due; public float repeat; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();
		static GameObject pressed;
		static bool down, up;
		static int ids, frame;
		internal static double now;

		internal static int NextId() { return ++ids; }

		// Empties the scene and starts the clock, the pointer and the saved prefs anew.
		public static void Reset()
		{
			objects.Clear(); timers.Clear(); doomed.Clear(); touching.Clear();
			PlayerPrefs.ints.Clear();
			pressed = null; down = up = Input.held = false;
			now = 0; Time.timeScale = 1;
			Application.pendingName = Application.loadedLevelName = null;
			Application.pendingIndex = Application.loadedLevel = -1;
		}

		public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Input.held = down = true; Step(); }
		public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Step(); }
		public static void Release() { Input.held = false; up = true; Step(); }

		public static void Run(float seconds)
		{
			for (double end = now + seconds * Time.timeScale - 1e-6; now < end; ) Step();
		}

		public static void Step(float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			// Scripts added since the last step get Awake here, whereas Unity calls Awake at once
			// on a new script of an active object.
			AwakeAll();
			foreach (MonoBehaviour m in Scripts())
				if (m.awoken && !m.started && m.enabled) { m.started = true; m.Call("Start", null); }
			Triggers();
			Mouse();
			foreach (MonoBehaviour m in Scripts())
				if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) m.Call("Update", null);
			RunTimers();
			for (int i = 0; i < doomed.Count; i++)
				if (doomed[i].Value <= now + 1e-6) { Object o = doomed[i].Key; doomed.RemoveAt(i--); DestroyNow(o); }
			if (Application.pendingName != null || Application.pendingIndex >= 0)
			{
				foreach (GameObject g in objects.ToArray()) DestroyNow(g);
				Application.loadedLevelName = Application.pendingName;
				Application.loadedLevel = Application.pendingIndex;
				Application.pendingName = null;
				Application.pendingIndex = -1;
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void AwakeAll()
		{
			foreach (MonoBehaviour m in Scripts())
				if (!m.awoken && !m.destroyed && m.gameObject.activeInHierarchy) { m.awoken = true; m.Call("Awake", null); }
		}

		// The enabled colliders of active objects, in creation order.
		static List<Collider2D> Colliders()
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject g in objects)
			{
				Collider2D c = g.collider2D;
				if (c != null && c.enabled && g.activeInHierarchy) all.Add(c);
			}
			return all;
		}

		/// <summary>
		/// Overlapping boxes send trigger messages with no Rigidbody2D and no trigger flag; Unity
		/// needs both on at least one of the pair.
		/// </summary>
		static void Triggers()
		{
			List<Collider2D> all = Colliders();
			HashSet<long> seen = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Bounds a = all[i].bounds, b = all[j].bounds;
					if (Math.Abs(a.center.x - b.center.x) * 2 >= a.size.x + b.size.x) continue;
					if (Math.Abs(a.center.y - b.center.y) * 2 >= a.size.y + b.size.y) continue;
					long key = (long)all[i].id << 32 | (uint)all[j].id;
					seen.Add(key);
					string message = touching.ContainsKey(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					touching[key] = new[] { all[i], all[j] };
					Touch(all[i], all[j], message);
				}
			foreach (long key in new List<long>(touching.Keys))
				if (!seen.Contains(key)) { Collider2D[] p = touching[key]; touching.Remove(key); Touch(p[0], p[1], "OnTriggerExit2D"); }
		}

		static void Touch(Collider2D a, Collider2D b, string message)
		{
			if (!a.destroyed && !b.destroyed) a.gameObject.SendMessage(message, b);
			if (!a.destroyed && !b.destroyed) b.gameObject.SendMessage(message, a);
		}

		static void Mouse()
		{
			if (down)
			{
				down = false;
				pressed = null;
				Vector3 p = Input.mousePosition;
				foreach (Collider2D c in Colliders())
				{
					Bounds b = c.bounds;
					// When several colliders lie under the pointer, the one created last wins;
					// Unity chooses from a raycast instead.
					if (p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y) pressed = c.gameObject;
				}
				if (pressed != null) pressed.SendMessage("OnMouseDown");
			}
			else if (Input.held && pressed != null) pressed.SendMessage("OnMouseDrag");
			if (up)
			{
				up = false;
				if (pressed != null) pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = now + time, repeat = repeat, frame = frame });
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Timer t = new Timer { owner = owner, routine = routine };
			if (Advance(t)) timers.Add(t);
		}

		// Runs the coroutine to its next yield; false once it has ended.
		static bool Advance(Timer t)
		{
			if (!t.routine.MoveNext()) return false;
			WaitForSeconds w = t.routine.Current as WaitForSeconds;
			t.due = now + (w == null ? 0 : w.seconds);
			t.frame = frame;
			return true;
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (t.owner.destroyed || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) { timers.Remove(t); continue; }
				if (t.frame == frame || t.due > now + 1e-6) continue;
				if (t.routine != null) { if (!Advance(t)) timers.Remove(t); continue; }
				if (t.repeat < 0) timers.Remove(t); else t.due += t.repeat;
				t.owner.Call(t.method, null);
			}
		}

		internal static void ScheduleDestroy(Object o, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(o, now + t));
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				SendDestroy(c);
				return;
			}
			g.destroyed = true;
			objects.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in g.components.ToArray())
			{
				c.destroyed = true;
				SendDestroy(c);
			}
		}

		static void SendDestroy(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (!ReferenceEquals(m, null) && m.awoken) m.Call("OnDestroy", null);
		}
	}
}
