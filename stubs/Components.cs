// Stand-in for the engine's sound, animation, light and camera components (UnityEngine). Nothing is
// heard or rendered: each keeps the state that scripts set and read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		/// <summary>How often Play started it, for the host to read.</summary>
		public int plays;

		public void Play() { isPlaying = true; plays++; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public int GetInteger(string name) { return (int)GetFloat(name); }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour { }

	/// <summary>A plain perspective projection, from the camera's position along its forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float Focal() { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		/// <summary>Screen pixels from the bottom left, and the depth in z.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Focal();
			return new Vector3(Screen.width / 2f + local.x / local.z * f, Screen.height / 2f + local.y / local.z * f, local.z);
		}

		internal Vector3 ScreenDirection(Vector3 screen)
		{
			float f = Focal();
			return (transform.rotation * new Vector3((screen.x - Screen.width / 2f) / f, (screen.y - Screen.height / 2f) / f, 1)).normalized;
		}
	}
}
