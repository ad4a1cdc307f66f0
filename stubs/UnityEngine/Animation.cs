// Stand-in for Unity's Animator (parameters plus a small scripted state graph), AnimatorStateInfo,
// ParticleSystem (play state only), AudioSource and AudioClip (play state timed by the clip length).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string state;
		public float normalizedTime { get; }
		public float length { get; }
		internal AnimatorStateInfo(string state, float time, float length)
		{
			this.state = state;
			normalizedTime = length > 0f ? time / length : 0f;
			this.length = length;
		}
		public bool IsName(string name) => state == name;
	}

	public class Animator : Behaviour
	{
		// Clips the player's "State" parameter leads to, and the clips that run into another one after their length.
		static readonly Dictionary<int, string> stateClips = new Dictionary<int, string> { { 1, "angelo_run" }, { 2, "angelo_blocked" }, { 4, "angelo_Jump" } };
		static readonly Dictionary<string, (string next, float after)> chains = new Dictionary<string, (string, float)>
		{
			{ "angelo_blocked", ("angelo_death", 1f) }, { "angelo_death", ("angelo_death_end", 1f) }
		};

		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly HashSet<string> triggers = new HashSet<string>();
		string state = "";
		float stateTime;
		public float speed = 1f;

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
		/// <summary>
		/// The layer is ignored: one state is kept for the whole animator, where Unity keeps one
		/// per layer, and GetCurrentAnimatorStateInfo ignores its layer index the same way.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			stateTime = normalizedTime * Length(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, stateTime, Length(state));
		/// <summary>
		/// Every state lasts 1 second here, since both chained clips wait 1 and any other name
		/// falls back to 1, where Unity reports the clip's own length.
		/// </summary>
		static float Length(string s) => chains.TryGetValue(s, out var c) ? c.after : 1f;

		public void SetInteger(string name, int value)
		{
			bool had = ints.TryGetValue(name, out int old);
			ints[name] = value;
			if (name == "State" && (!had || old != value) && stateClips.TryGetValue(value, out string clip))
				Play(clip);
		}
		public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;

		public void SetBool(string name, bool value)
		{
			bools.TryGetValue(name, out bool old);
			bools[name] = value;
			if (name == "enterBumper" && value && !old)
				Play("bump");
		}
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		/// <summary>
		/// A trigger is only stored until the next Tick clears it, and no state reads it, while in
		/// Unity a set trigger is what lets the controller take a transition.
		/// </summary>
		public void SetTrigger(string name) => triggers.Add(name);

		internal override void Tick(float dt, float unscaledDt)
		{
			if (!isActiveAndEnabled)
				return;
			stateTime += dt * speed;
			triggers.Clear();
			if (chains.TryGetValue(state, out var c) && stateTime >= c.after)
				Play(c.next);
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public float time;
		public bool isPlaying => playing;

		public void Play() => Play(true);
		public void Play(bool withChildren) => Each(withChildren, p => p.playing = true);
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) => Each(withChildren, p => { p.playing = false; p.time = 0f; });

		// Advances by t (from zero when restart), then leaves the system paused, as Unity does.
		public void Simulate(float t, bool withChildren = true, bool restart = true)
			=> Each(withChildren, p => { p.time = restart ? t : p.time + t; p.playing = false; });

		void Each(bool withChildren, System.Action<ParticleSystem> act)
		{
			if (!withChildren || go == null)
			{
				act(this);
				return;
			}
			foreach (ParticleSystem p in go.GetComponentsInChildren<ParticleSystem>(true))
				act(p);
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		AudioClip() { }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> new AudioClip { _name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? lengthSamples / (float)frequency : 0f };
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop;
		public bool isPlaying => playing;

		public void Play()
		{
			playing = clip != null;
			time = 0f;
		}
		public void Stop()
		{
			playing = false;
			time = 0f;
		}

		// Audio runs on real time and ends with its clip unless it loops.
		internal override void Tick(float dt, float unscaledDt)
		{
			if (!playing)
				return;
			if (!isActiveAndEnabled)
			{
				playing = false;
				return;
			}
			time += unscaledDt * pitch;
			if (clip == null || (!loop && time >= clip.length))
			{
				playing = false;
				time = 0f;
			}
		}
	}
}
