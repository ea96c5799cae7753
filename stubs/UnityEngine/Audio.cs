// Stand-in for Unity's audio, legacy animation and particles: state only, no sound output. A source plays its
// clip for the clip's length of game time (blank clips are empty); the AudioMixer asset has its
// groups by path, snapshots by name and exposed floats.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float seconds;
	}

	public class AudioSource : Behaviour
	{
		[SerializeField]
		AudioClip m_Clip;
		float _startTime = -1f;
		internal AudioClip oneShot;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public bool loop { get; set; }

		public float dopplerLevel { get; set; }

		public float spatialBlend { get; set; }

		public AudioMixerGroup outputAudioMixerGroup { get; set; }

		public bool isPlaying
		{
			get { return _startTime >= 0 && m_Clip != null && (loop || Time.time < _startTime + m_Clip.seconds); }
		}

		public void Play()
		{
			_startTime = Time.time;
		}

		public void Stop()
		{
			_startTime = -1f;
		}

		/// <summary>Plays the clip over whatever the source plays; the last one is kept to be seen.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			oneShot = clip;
		}
	}

	public class AnimationClip : Object
	{
		internal float seconds;

		public float length
		{
			get { return seconds; }
		}
	}

	public enum WrapMode
	{
		Once = 1
	}

	public class AnimationState
	{
		internal float clipLength;

		public float length
		{
			get { return clipLength; }
		}

		public float speed { get; set; } = 1f;

		public float time { get; set; }
	}

	/// <summary>A legacy Animation plays its clip for the clip's length of game time.</summary>
	public class Animation : Behaviour
	{
		[SerializeField]
		AnimationClip m_Clip;
		float _startTime = -1f;
		readonly System.Collections.Generic.Dictionary<string, AnimationState> _states = new System.Collections.Generic.Dictionary<string, AnimationState>();

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!_states.TryGetValue(name, out state))
				{
					state = new AnimationState { clipLength = m_Clip != null && m_Clip.name == name ? m_Clip.seconds : 0f };
					_states[name] = state;
				}
				return state;
			}
		}

		public void Stop()
		{
			_startTime = -1f;
		}

		public void Stop(string name)
		{
			Stop();
		}

		public void Rewind()
		{
			foreach (AnimationState state in _states.Values)
			{
				state.time = 0f;
			}
		}

		public AnimationClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		internal bool isPlaying
		{
			get { return _startTime >= 0 && m_Clip != null && Time.time < _startTime + m_Clip.seconds; }
		}

		public bool Play()
		{
			_startTime = Time.time;
			return m_Clip != null;
		}
	}

	public class ParticleSystem : Component
	{
		internal bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}

namespace UnityEngine
{
	/// <summary>State only: the last state played and the parameters set.</summary>
	public class Animator : Behaviour
	{
		internal string state;
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		internal readonly List<AudioMixerGroup> groups;
		internal readonly List<AudioMixerSnapshot> snapshots;
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal AudioMixerSnapshot current;

		internal AudioMixer(IEnumerable<string> groupPaths, IEnumerable<string> snapshotNames)
		{
			groups = groupPaths.Select(it => new AudioMixerGroup { name = it.Substring(it.LastIndexOf('/') + 1), path = it }).ToList();
			snapshots = snapshotNames.Select(it => new AudioMixerSnapshot { name = it, mixer = this }).ToList();
		}

		/// <summary>The group at that path first, then the groups below it.</summary>
		public AudioMixerGroup[] FindMatchingGroups(string subPath)
		{
			return groups.Where(it => it.path == subPath || it.path.StartsWith(subPath + "/")).ToArray();
		}

		public AudioMixerSnapshot FindSnapshot(string name)
		{
			return snapshots.FirstOrDefault(it => it.name == name);
		}

		public bool SetFloat(string name, float value)
		{
			floats[name] = value;
			return true;
		}

		public bool ClearFloat(string name)
		{
			return floats.Remove(name);
		}
	}

	public class AudioMixerGroup : Object
	{
		internal string path;
	}

	public class AudioMixerSnapshot : Object
	{
		internal AudioMixer mixer;

		public void TransitionTo(float timeToReach)
		{
			mixer.current = this;
		}
	}
}
