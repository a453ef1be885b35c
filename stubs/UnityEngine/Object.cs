// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour with its coroutines. Only what the scripts call; the frame loop that
// runs them is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Models scene objects for the scripts: a GameObject joins Engine's list on construction and
	/// keeps its Transform as component zero, Destroy only queues the object for Engine, and
	/// Instantiate runs CloneInto, then Remap, then AwakeAll on the copies.
	/// </summary>
	public class Object {
		private string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>As in the engine, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			if (obj != null) {
				Engine.pendingDestroy.Add(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>Copies the object (or a component's object) with its children and components into
		/// the scene as "name(Clone)", calls Awake, and returns the copy of what was given.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.CloneInto(null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in copies.Values.OfType<Component>()) {
				component.Remap(copies);
			}
			foreach (GameObject go in copies.Values.OfType<GameObject>()) {
				go.AwakeAll();
			}
			return copies[original];
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool prefab;
		internal bool kept;
		internal bool seen;

		public string tag = "Untagged";

		/// <summary>Joins the running scene.</summary>
		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts, and
		/// Awake on first activation, none of which happens here.
		/// </summary>
		public void SetActive(bool value) { activeSelfFlag = value; }

		/// <summary>In the running scene: not destroyed and not under a prefab.</summary>
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		/// <summary>Calls Awake at once when the object is in the scene.</summary>
		public T AddComponent<T>() where T : Component {
			var component = (T)System.Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			// Awake only; Unity also calls OnEnable right after it on an active object, which this
			// method does not.
			if (inScene && activeInHierarchy) {
				Engine.Call(component, "Awake");
			}
			return component;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method of that name on every component, disabled ones too.</summary>
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (Component component in components.ToList()) {
				received |= Engine.Call(component, methodName, value);
			}
			if (!received) {
				Engine.Print("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) {
			return Engine.Active().FirstOrDefault(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.Active().FirstOrDefault(go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal GameObject CloneInto(Transform parent, Dictionary<Object, Object> copies) {
			var copy = new GameObject(name) { tag = tag, activeSelfFlag = activeSelfFlag };
			copies[this] = copy;
			copy.components.Clear();
			foreach (Component component in components) {
				Component clone = component.CloneFor(copy);
				copies[component] = clone;
				copy.components.Add(clone);
			}
			copy.transform.Attach(parent);
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.CloneInto(copy.transform, copies);
			}
			return copy;
		}

		internal void AwakeAll() {
			if (inScene && activeInHierarchy) {
				foreach (Component component in components.ToList()) {
					Engine.Call(component, "Awake");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		/// <summary>A copy with its field values, on another object.</summary>
		internal virtual Component CloneFor(GameObject go) {
			// MemberwiseClone copies every field, private and unserialized ones too, and shares
			// lists and arrays with the original; Unity copies only serialized fields and gives
			// the copy its own lists and arrays.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = go;
			return copy;
		}

		/// <summary>Points a copied script's fields at the copies of what they held.</summary>
		internal void Remap(Dictionary<Object, Object> copies) {
			for (System.Type type = GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType) {
				foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
					| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
					if (field.GetValue(this) is Object value && copies.TryGetValue(value, out Object copy)) {
						field.SetValue(this, copy);
					}
				}
			}
		}
	}

	public class Transform : Component, IEnumerable {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		private Vector3 localPosition;
		private Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>Links to a parent keeping the local position, as a copy keeps its place in its hierarchy.</summary>
		internal void Attach(Transform newParent) {
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			// localScale takes no part here, so a scaled parent does not stretch its children's
			// offsets as it does in Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set {
				Quaternion world = System.Numerics.Quaternion.Normalize(value);
				localRotation = parentTransform == null ? world : Inverse(parentTransform.rotation) * world;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		/// <summary>Turns about the object's own axes, in degrees.</summary>
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public void LookAt(Transform target) {
			Vector3 direction = target.position - position;
			if (direction.magnitude > 1e-5f) {
				rotation = Quaternion.LookRotation(direction);
			}
		}

		/// <summary>A direct child by name, or null.</summary>
		public Transform Find(string name) { return children.FirstOrDefault(child => child.name == name); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal override Component CloneFor(GameObject go) {
			var copy = new Transform { gameObject = go, localPosition = localPosition, localRotation = localRotation, localScale = localScale };
			return copy;
		}

		static Quaternion Inverse(Quaternion q) { return System.Numerics.Quaternion.Inverse(q); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: setting it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) { Engine.Print(message); }

		/// <summary>Runs the routine at once up to its first yield, then on each frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		public Coroutine StartCoroutine(string methodName) {
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance
				| System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }

		Coroutine StartCoroutine(IEnumerator routine, string name) {
			var coroutine = new Coroutine { routine = routine, name = name };
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal override Component CloneFor(GameObject go) {
			var copy = (MonoBehaviour)base.CloneFor(go);
			copy.started = false;
			copy.coroutines = new List<Coroutine>();
			return copy;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		private float resumeTime;
		private int resumeFrame;

		internal bool Due { get { return !done && Time.frameCount >= resumeFrame && Time.time >= resumeTime; } }

		internal void Step() {
			if (!routine.MoveNext()) {
				done = true;
				return;
			}
			resumeFrame = Time.frameCount + 1;
			// Any other yielded value, another Coroutine included, resumes on the next frame;
			// Unity waits for a yielded Coroutine to finish.
			resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	/// <summary>Waits scaled time.</summary>
	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class AddComponentMenu : System.Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
