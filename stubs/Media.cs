// Stand-in for the game engine's audio, animation, camera and rendering parts (UnityEngine).
// Nothing is drawn or heard: the speaker is standard output, one line per sound played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder with a name.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;

		public void Play() { Speaker(clip); }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Speaker(clip); }

		static void Speaker(AudioClip clip)
		{
			if (clip != null)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	/// <summary>
	/// Keeps its parameters so that they can be read back; plays nothing.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public void Stop() { isPlaying = false; }
	}

	public struct Particle { }

	public class Canvas : Behaviour { }
}
