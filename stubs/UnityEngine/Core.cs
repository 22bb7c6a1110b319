// A plain stand-in for the Unity engine: objects, components, scripts, coroutines, scenes and the frame loop.
// Transform.Translate and TransformDirection work in world axes: the stand-in keeps rotations
// but does not turn vectors by them. A child's position follows its parent's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject is accepted here, so passing a component throws, unlike Unity,
			// which clones the component's object and returns the copied component.
			GameObject source = (GameObject)original;
			GameObject copy = Engine.Clone(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awaken(copy);
			return copy;
		}

		// Takes effect at the end of the frame; from now on the object gets no message.
		public static void Destroy(Object obj)
		{
			// A component passed in is ignored here, unlike Unity, which removes that component
			// from its object.
			GameObject go = obj as GameObject;
			if (go == null) return;
			go.destroyed = true;
			foreach (Transform child in go.transform.children) Destroy(child.gameObject);
		}

		// As in Unity, a destroyed object, or a component of one, compares equal to null.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Gone(a) && Gone(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool Gone(Object o)
		{
			GameObject go = o is Component ? ((Component)o).owner : o as GameObject;
			return ReferenceEquals(o, null) || !ReferenceEquals(go, null) && go.destroyed;
		}

		/// <summary>
		/// The cast throws for a component, unlike Unity, which keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keepOnLoad = true; }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Live().SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool active = true, template, keepOnLoad, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.FillLists(c);
			// No OnEnable follows Awake in this stub, unlike Unity, which sends it to an enabled
			// script when it is added.
			if (!template) Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		// Calls the named method on every script of this object, as a web page's script does in the web player.
		public void SendMessage(string methodName, object value)
		{
			// A method missing on every script is silently skipped, unlike Unity, whose default
			// SendMessage logs an error when there is no receiver.
			foreach (Component c in components.ToList()) Engine.Send(c, methodName, value);
		}

		/// <summary>
		/// Only the exact name is matched, unlike Unity, which also follows a path containing '/'
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(go => go.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(go => go.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(go => go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }
		public ParticleEmitter particleEmitter { get { return owner.GetComponent<ParticleEmitter>(); } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Advance(c);
			if (!c.done) Engine.routines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is kept as a world rotation, so a child's rotation does not follow its parent's,
		/// unlike Unity.
		/// </summary>
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// The parent's rotation and scale are not applied to the local offset here, unlike
			// Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position; a child of a prefab is a prefab's part.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
					if (value.gameObject.template && !gameObject.template) Engine.MakeTemplate(gameObject);
				}
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 p = parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate(Vector3 translation) { position = position + translation; }
		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
		public Vector3 TransformDirection(Vector3 direction) { return direction; }
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so nothing is added, unlike Unity, which adds the required
		/// component along with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's side of the stand-in: scenes by name, prefabs kept outside the scene, and one frame at a time.
	public static class Engine
	{
		public static TextWriter Output = Console.Out;
		public static int frameCount;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingLevel;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// A prefab: an object kept as a template outside the scene, for Instantiate to copy.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			MakeTemplate(go);
			return go;
		}

		internal static void MakeTemplate(GameObject go)
		{
			go.template = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakeTemplate(child.gameObject);
		}

		// The active objects of the scene, children included, in the order they were made.
		public static IEnumerable<GameObject> Live() { return objects.Where(go => go.active && !go.destroyed).ToList(); }

		public static void LoadLevel(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Output.WriteLine("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects) if (!go.transform.root.gameObject.keepOnLoad) go.destroyed = true;
			Sweep();
			Application.loadedLevelName = name;
			build();
		}

		public static void Step()
		{
			frameCount++;
			// Every frame lasts a fixed sixtieth of a second times timeScale, unlike Unity's
			// measured frame time. At timeScale 0, Time.time stands still.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			GUI.BeginFrame();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Alive(s)) { s.started = true; Send(s, "Start"); }
			// No FixedUpdate or LateUpdate is ever sent, unlike Unity.
			Physics.Step();
			foreach (MonoBehaviour s in scripts) if (Alive(s)) Send(s, "Update");
			foreach (Coroutine c in routines.ToList())
				if (c.frame < frameCount && Time.time >= c.resumeAt && Alive(c.owner)) Advance(c);
			foreach (MonoBehaviour s in Scripts()) if (s.started && Alive(s)) Send(s, "OnGUI");
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadLevel(level); }
			Sweep();
			Input.EndFrame();
		}

		// Everything back to a new process: no scene, no prefab, no stored preferences, the same random numbers.
		public static void Reset()
		{
			objects.Clear(); routines.Clear(); scenes.Clear();
			pendingLevel = null; frameCount = 0;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 1 / 60f;
			Random.generator = new System.Random(1);
			Input.Reset(); GUI.Reset(); Physics.Reset(); PlayerPrefs.DeleteAll();
			AudioListener.volume = 1; Screen.showCursor = true;
			Application.loadedLevelName = null;
		}

		static void Sweep()
		{
			objects.RemoveAll(go => go.destroyed);
			routines.RemoveAll(c => c.done || c.owner.gameObject.destroyed);
		}

		static List<MonoBehaviour> Scripts() { return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }

		internal static bool Alive(Component c)
		{
			GameObject go = c.gameObject;
			return !go.destroyed && go.active && !go.template && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		internal static void Advance(Coroutine c)
		{
			c.frame = frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(c.owner, "coroutine", e); more = false; }
			if (!more) { c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		// Calls a script's callback by name, private ones too; an exception is printed and the frame goes on.
		internal static void Send(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour) || c.gameObject.destroyed) return;
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(c, name, e.InnerException); }
		}

		static void Report(Component c, string where, Exception e)
		{
			Output.WriteLine("Exception in " + c.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		// A public List field left null is given an empty list, as Unity's serializer does.
		internal static void FillLists(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
		}

		// A copy of the object and its children: each component is made anew and its public fields copied
		// (the engine's own components copy all their state); lists are copied, not shared.
		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			if (parent != null) copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				bool engine = c.GetType().Assembly == typeof(Engine).Assembly;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!engine && !f.IsPublic) continue;
						object v = f.GetValue(c);
						if (v is IList || v is IDictionary) v = Activator.CreateInstance(f.FieldType, v);
						f.SetValue(n, v);
					}
				copy.components.Add(n);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Send(c, "Awake");
			foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
		}
	}
}
