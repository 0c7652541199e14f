// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Lifetime (Awake, Start, Update, Destroy) is driven by Host, the stand-in's engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class MissingReferenceException : Exception { }

	public class Object
	{
		public string name;
		/// <summary>
		/// Only comparisons change here, and a destroyed object's members still work; Unity throws
		/// MissingReferenceException instead.
		/// </summary>
		internal bool destroyed;
		internal readonly int id = Host.NextId();

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t)
		{
			if (!Dead(o)) Host.ScheduleDestroy(o, t);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; Unity also accepts a component and returns its
			// copy.
			GameObject copy = ((GameObject)original).Clone(null, new Dictionary<Object, Object>());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Wakes every script in the scene that has not had Awake, not only the copy's scripts
			// as Unity does.
			Host.AwakeAll();
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here or on SetActive; Unity calls them at once.
			return (T)Attach(new T());
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type t)
		{
			foreach (Component c in components)
				if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray();
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		// Calls the named method, public or not, on every script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			// A missing method is skipped silently; Unity by default logs that the message has no
			// receiver.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) ((MonoBehaviour)c).Call(methodName, value);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here; Unity throws for it.
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.CopyFrom(transform);
			foreach (Component c in components)
				if (!(c is Transform) && !c.destroyed) map[c] = copy.Attach(c.Copy());
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform, map);
			foreach (Component c in copy.components) c.Remap(map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Engine components copy all their settings; scripts override this.
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		// Points references into the copied hierarchy at their copies.
		internal virtual void Remap(Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }

		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Call(methodName, null)); }

		internal object Call(string methodName, object value)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 0) return m.Invoke(this, null);
					if (p.Length == 1) return m.Invoke(this, new[] { value });
				}
			return null;
		}

		// A copied script keeps its public fields, as a serialized prefab does.
		internal override Component Copy()
		{
			Component c = (Component)Activator.CreateInstance(GetType());
			// Arrays and other reference values are shared with the original, and private
			// serialized fields are dropped; Unity copies both.
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				f.SetValue(c, f.GetValue(this));
			return c;
		}

		internal override void Remap(Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Object v = f.GetValue(this) as Object;
				// References held inside arrays still point at the original hierarchy; Unity
				// remaps those too.
				if (!ReferenceEquals(v, null) && map.ContainsKey(v)) f.SetValue(this, map[v]);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			localRotation = t.localRotation;
			localScale = t.localScale;
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				// Local scale is left as is; Unity also adjusts it to keep the world scale.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				Vector3 s = parent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
	}

	public class RectTransform : Transform { }
}
