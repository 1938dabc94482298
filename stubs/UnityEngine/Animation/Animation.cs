// Stand-in for Unity's legacy Animation (no poses are sampled; a state plays for its clip's length in game time).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public int layer;
		public float weight;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		float baseTime, since, rate = 1f;
		bool on;

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
		public float speed { get { return rate; } set { baseTime = time; since = Time.time; rate = value; } }
		public float time { get { return on ? baseTime + (Time.time - since) * rate : baseTime; } set { baseTime = value; since = Time.time; } }
		public bool enabled
		{
			get
			{
				WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode;
				return on && (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || rate == 0f || (rate > 0f ? time <= length : time >= 0f));
			}
			set { baseTime = time; since = Time.time; on = value; }
		}

		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip = new AnimationClip();
		public bool playAutomatically = true;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.Find(x => x.name == name);
				// An unknown name adds and keeps a new state here, unlike Unity, which returns
				// null.
				if (s == null) states.Add(s = new AnimationState { clip = clip != null && clip.name == name ? clip : new AnimationClip { name = name } });
				return s;
			}
		}

		public AnimationClip GetClip(string name) { AnimationState s = states.Find(x => x.name == name); return s != null ? s.clip : null; }
		/// <summary>
		/// The new state is named after the clip, not newName, unlike Unity, which adds the clip
		/// under newName.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { if (GetClip(newName) == null) states.Add(new AnimationState { clip = clip }); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { return states.Exists(s => s.name == name && s.enabled); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = this[animation];
			foreach (AnimationState other in states)
				if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer)) other.enabled = false;
			s.time = 0f;
			s.enabled = true;
			return true;
		}
		/// <summary>
		/// CrossFade and PlayQueued both start the state at once here, unlike Unity, where
		/// CrossFade fades in over time and PlayQueued waits for the playing animations to end.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public AnimationState PlayQueued(string animation)
		{
			AnimationState s = this[animation];
			s.time = 0f;
			s.enabled = true;
			return s;
		}
		public void Stop()
		{
			foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; }
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}
}
