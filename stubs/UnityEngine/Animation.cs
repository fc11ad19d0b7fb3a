// Stand-in for Unity's Animation: named clips of a length in seconds, on game time, optionally
// looping and sending an event method to the object's scripts at each end of the clip.
using System.Collections.Generic;

namespace UnityEngine {
	public enum QueueMode {
		CompleteOthers
	}

	public class Animation : Behaviour {
		private class Clip {
			public float length;
			public bool loop;
			public string endEvent;
			public float time;
			public bool playing;
		}

		private Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		private List<string> queue = new List<string>();

		// The host's part: what the engine reads from the clip assets.
		public void addClip(string name, float length, bool loop = false, string endEvent = null) {
			clips[name] = new Clip { length = length, loop = loop, endEvent = endEvent };
		}

		public bool Play(string name) {
			if (!clips.ContainsKey(name)) return false;
			foreach (Clip c in clips.Values) c.playing = false;
			clips[name].time = 0;
			clips[name].playing = true;
			return true;
		}

		public void PlayQueued(string name, QueueMode mode) {
			if (!isPlaying) {
				Play(name);
			} else {
				queue.Add(name);
			}
		}

		public bool IsPlaying(string name) {
			Clip c;
			return clips.TryGetValue(name, out c) && c.playing;
		}

		public bool isPlaying {
			get {
				foreach (Clip c in clips.Values) {
					if (c.playing) return true;
				}
				return false;
			}
		}

		internal void advance(float seconds) {
			if (clips.Count > 0 && !isPlaying && queue.Count > 0) {
				Play(queue[0]);
				queue.RemoveAt(0);
			}
			foreach (Clip c in new List<Clip>(clips.Values)) {
				if (!c.playing) continue;
				c.time += seconds;
				if (c.time < c.length) continue;
				if (c.loop) {
					c.time -= c.length;
				} else {
					c.playing = false;
				}
				if (c.endEvent != null) gameObject.SendMessage(c.endEvent);
			}
		}
	}
}
