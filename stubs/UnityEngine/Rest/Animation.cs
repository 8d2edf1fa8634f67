// Stand-in for UnityEngine's animation: the legacy Animation component (its clips, states and
// which are playing), AnimationClip, and the Animator (it keeps the state name it was given).
// Nothing moves. A legacy state runs on game time (Time.time, so Time.timeScale counts):
// a clip stops playing once its length (1 s) has run at the state's speed.
// The time is brought up to date whenever the state is read, so no frame hook is needed.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A named clip. It has no curves; its length is 1 s.</summary>
	public class AnimationClip : Object
	{
		public float length { get; } = 1f;
	}

	public class AnimationState
	{
		internal bool playing;
		float _time;
		float _speed = 1f;
		float stamp;

		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float length { get { return clip != null ? clip.length : 0f; } }

		public float speed
		{
			get { Sync(); return _speed; }
			set { Sync(); _speed = value; }
		}

		public float time
		{
			get { Sync(); return _time; }
			set { Sync(); _time = value; }
		}

		internal bool IsPlaying
		{
			get { Sync(); return playing; }
		}

		internal void Start()
		{
			playing = true;
			_time = _speed < 0f ? length : 0f;
			stamp = Time.time;
		}

		internal void Stop()
		{
			Sync();
			playing = false;
			_time = 0f;
		}

		// Advances the time by the game time passed since the last look, and ends a clip that ran out.
		void Sync()
		{
			float now = Time.time;
			if (!playing)
			{
				stamp = now;
				return;
			}
			_time += (now - stamp) * _speed;
			stamp = now;
			if ((_speed > 0f && _time >= length) || (_speed < 0f && _time <= 0f))
			{
				playing = false;
				_time = 0f;
			}
		}
	}

	/// <summary>The legacy Animation component: a list of states, one per clip added.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		/// <summary>The default clip that Play() plays.</summary>
		public AnimationClip clip { get; set; }

		/// <summary>Adds a clip as a state called newName (for building scenes).</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = Find(newName);
			if (s == null)
			{
				s = new AnimationState();
				s.name = newName;
				states.Add(s);
			}
			s.clip = clip;
			if (this.clip == null)
				this.clip = clip;
		}

		/// <summary>The clip of the state called name, or null.</summary>
		public AnimationClip GetClip(string name)
		{
			AnimationState s = Find(name);
			return s != null ? s.clip : null;
		}

		/// <summary>Plays the default clip from its start, unless it is playing already, and stops the
		/// other states. False when there is no default clip.</summary>
		public bool Play()
		{
			if (clip == null)
				return false;
			AnimationState target = null;
			foreach (AnimationState s in states)
				if (s.clip == clip)
				{
					target = s;
					break;
				}
			if (target == null)
			{
				AddClip(clip, clip.name);
				target = Find(clip.name);
			}
			foreach (AnimationState s in states)
				if (s != target && s.IsPlaying)
					s.Stop();
			if (!target.IsPlaying)
				target.Start();
			return true;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = Find(name);
			return s != null && s.IsPlaying;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(states).GetEnumerator();
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in states)
				if (s.name == name)
					return s;
			return null;
		}
	}

	/// <summary>The Animator keeps the state it was told to play.</summary>
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;

		/// <summary>The state name last given to Play or CrossFade (a stand-in read-back, not Unity's).</summary>
		public string currentStateName { get; private set; }

		public void Play(string stateName)
		{
			currentStateName = stateName;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			currentStateName = stateName;
		}

		public void SetBool(string name, bool value)
		{
		}

		public void StartPlayback()
		{
		}

		public void StopPlayback()
		{
		}
	}

	/// <summary>The project only declares fields of this type.</summary>
	public class AnimationCurve
	{
	}
}
