// Stand-in for the Unity player's frame loop and running scene: a small public class through which
// the host (host/) and the tests run frames, deliver collisions and triggers, and load levels.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>Builds the objects of the level that Application.LoadLevel names; the host sets it.</summary>
		public static System.Action<string> sceneBuilder;

		/// <summary>Every line printed since the last Reset.</summary>
		public static readonly List<string> log = new List<string>();

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingLevel;

		private static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		/// <summary>The objects of the running scene, inactive ones too, prefabs left out.</summary>
		public static List<GameObject> Scene() { return all.Where(go => go.inScene).ToList(); }

		internal static List<GameObject> Active() { return all.Where(go => go.inScene && go.activeInHierarchy).ToList(); }

		/// <summary>An object kept outside the scene: Find does not see it and no frame runs it.</summary>
		public static GameObject Prefab(string name) {
			return new GameObject(name) { prefab = true };
		}

		/// <summary>One frame: Start, OnBecameVisible, FixedUpdate and physics, Update, coroutines and
		/// animations, LateUpdate, OnGUI (a pass for the host's click, if any, then the pass that is drawn),
		/// then the pending destroys and level load.</summary>
		public static void Frame() {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Each(null);
			foreach (GameObject go in Active().Where(go => !go.seen && go.GetComponent<Renderer>() != null)) {
				go.seen = true;
				foreach (MonoBehaviour behaviour in Behaviours(go)) {
					Call(behaviour, "OnBecameVisible");
				}
			}
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics.Step(Active());
			}
			Each("Update");
			foreach (GameObject go in Active()) {
				foreach (MonoBehaviour behaviour in Behaviours(go)) {
					foreach (Coroutine coroutine in behaviour.coroutines.Where(c => c.Due).ToList()) {
						Guard(coroutine.Step);
					}
					behaviour.coroutines.RemoveAll(c => c.done);
				}
				go.GetComponent<Animation>()?.Advance(Time.deltaTime);
			}
			Each("LateUpdate");
			if (GUI.click.HasValue) {
				Each("OnGUI");
				GUI.click = null;
			}
			GUI.draws.Clear();
			Each("OnGUI");
			Input.keysDown.Clear();
			foreach (Object obj in pendingDestroy.ToList()) {
				DestroyNow(obj);
			}
			pendingDestroy.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in all.Where(go => go.transform.parent == null && !go.kept).ToList()) {
					DestroyNow(go);
				}
				Application.loadedLevelName = level;
				sceneBuilder?.Invoke(level);
			}
		}

		/// <summary>A and B collide: each one's scripts get OnCollisionEnter for the other.</summary>
		public static void Collide(GameObject a, GameObject b) {
			foreach (var (self, other) in new[] { (a, b), (b, a) }) {
				foreach (MonoBehaviour behaviour in Behaviours(self)) {
					Call(behaviour, "OnCollisionEnter", new Collision(other));
				}
			}
		}

		/// <summary>A enters (or leaves) B's trigger: each one's scripts get the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b, bool enter) {
			foreach (var (self, other) in new[] { (b, a), (a, b) }) {
				foreach (MonoBehaviour behaviour in Behaviours(self)) {
					Call(behaviour, enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
				}
			}
		}

		/// <summary>Empties the scene and puts every setting back as at start; tests begin with it.</summary>
		public static void Reset() {
			foreach (GameObject go in all.ToList()) {
				DestroyNow(go);
			}
			pendingDestroy.Clear();
			pendingLevel = null;
			log.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Input.mouseHeld = false;
			GUI.draws.Clear();
			GUI.click = null;
			Screen.width = 960;
			Screen.height = 640;
			Application.platform = RuntimePlatform.Android;
			Application.loadedLevelName = "";
			PlayerPrefs.UseFile(null);
			Social.localUser.authenticated = false;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Random.InitState(0);
		}

		public static void Print(object message) {
			string line = message == null ? "Null" : message.ToString();
			log.Add(line);
			System.Console.WriteLine(line);
		}

		/// <summary>Calls a script's method of that name if it has one, with the argument if it takes one;
		/// an exception is printed and the frame goes on, as in the engine.</summary>
		internal static bool Call(Component component, string name, object argument = null) {
			MethodInfo method = Method(component.GetType(), name);
			if (method == null) {
				return false;
			}
			Guard(() => method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { argument }));
			return true;
		}

		static void Guard(System.Action action) {
			try {
				action();
			} catch (System.Exception e) {
				System.Exception cause = e is TargetInvocationException ? e.InnerException : e;
				string where = cause.StackTrace?.Split('\n').FirstOrDefault(line => !line.Contains("System.")) ?? "";
				Print(cause.GetType().Name + ": " + cause.Message + " " + where.Trim());
			}
		}

		static MethodInfo Method(System.Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo found)) {
				for (System.Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		static List<MonoBehaviour> Behaviours(GameObject go) { return go.components.OfType<MonoBehaviour>().ToList(); }

		/// <summary>Start for each active, enabled script not yet started, then the named method.</summary>
		static void Each(string name) {
			foreach (GameObject go in Active()) {
				foreach (MonoBehaviour behaviour in Behaviours(go)) {
					if (!behaviour.enabled || behaviour.destroyed || !go.activeInHierarchy) {
						continue;
					}
					if (!behaviour.started) {
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					if (name != null && behaviour.enabled) {
						Call(behaviour, name);
					}
				}
			}
		}

		static void DestroyNow(Object obj) {
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) {
					DestroyNow(child.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component component in go.components) {
					component.destroyed = true;
				}
				all.Remove(go);
			} else if (obj is Component component) {
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}
	}
}
