// Stand-in for the Unity engine's legacy Animation and its AudioSource: clips are blank, each lasts
// one second at speed 1, and each sound played is logged.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum QueueMode { CompleteOthers = 0 }

	public class AnimationState {
		public float speed = 1;
		public bool enabled;
		/// <summary>The clip's own mode; Default follows the Animation's wrapMode.</summary>
		public WrapMode wrapMode;
		internal float time;
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private List<string> queue = new List<string>();

		/// <summary>The clip's state, made on first use.</summary>
		public AnimationState this[string clip] {
			get {
				if (!states.TryGetValue(clip ?? "", out AnimationState state)) {
					states[clip ?? ""] = state = new AnimationState();
				}
				return state;
			}
		}

		/// <summary>Stops the other clips and starts this one from its start (its end when played backward).</summary>
		public void Play(string clip) {
			foreach (AnimationState other in states.Values) {
				other.enabled = false;
			}
			queue.Clear();
			AnimationState state = this[clip];
			state.enabled = true;
			state.time = state.speed < 0 ? 1 : 0;
		}

		public void CrossFade(string clip) { Play(clip); }

		/// <summary>Starts the clip once the playing ones end.</summary>
		public void PlayQueued(string clip) {
			if (states.Values.Any(s => s.enabled)) {
				queue.Add(clip);
			} else {
				Play(clip);
			}
		}

		public void CrossFadeQueued(string clip, float fadeLength, QueueMode queueMode) { PlayQueued(clip); }

		public bool IsPlaying(string clip) { return states.TryGetValue(clip ?? "", out AnimationState state) && state.enabled; }

		/// <summary>The clips playing now, for the host to print.</summary>
		public string[] Playing() { return states.Where(s => s.Value.enabled).Select(s => s.Key).ToArray(); }

		internal void Advance(float deltaTime) {
			foreach (AnimationState state in states.Values.Where(s => s.enabled)) {
				state.time += deltaTime * state.speed;
				if ((state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode) == WrapMode.Loop) {
					state.time = (state.time % 1 + 1) % 1;
				} else if (state.time < 0 || state.time > 1) {
					state.enabled = false;
				}
			}
			if (queue.Count > 0 && !states.Values.Any(s => s.enabled)) {
				string next = queue[0];
				queue.RemoveAt(0);
				List<string> rest = queue.ToList();
				Play(next);
				queue.AddRange(rest);
			}
		}

		internal override Component CloneFor(GameObject go) {
			var copy = (Animation)base.CloneFor(go);
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed, wrapMode = s.Value.wrapMode });
			copy.queue = new List<string>();
			return copy;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Engine.Print("[sound] " + name + " plays " + clip?.name);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { Engine.Print("[sound] " + name + " plays once " + clip?.name); }
	}
}
