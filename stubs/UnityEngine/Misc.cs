// A plain stand-in for the Unity engine: time, input, screen, the web page, stored preferences, camera,
// sound, animation and effects. Sound, animation and effects keep their state and draw nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second here, while in Unity it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime = 1 / 60f;
		public static float timeScale = 1;
		public static float time;
	}

	// Buttons are down in the first frame they are held and up in the first frame after; "Fire1" is the left mouse button.
	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> heldBefore = new HashSet<string>();

		/// <summary>
		/// An axis never set gives 0 here, while Unity throws for an axis name its input settings
		/// do not define.
		/// </summary>
		public static float GetAxisRaw(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return held.Contains(buttonName) && !heldBefore.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !held.Contains(buttonName) && heldBefore.Contains(buttonName); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetButton(string buttonName, bool down) { if (down) held.Add(buttonName); else held.Remove(buttonName); }
		internal static void EndFrame() { heldBefore = new HashSet<string>(held); }
		internal static void Reset() { axes.Clear(); held.Clear(); heldBefore.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public const int width = 1000;
		public const int height = 625;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The named scene is built at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		// The web page is not here: what it would be asked is printed.
		public static void ExternalEval(string script) { Engine.Output.WriteLine("ExternalEval " + script); }
		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.Output.WriteLine("ExternalCall " + functionName + " " + string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))));
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, read at first use and written at each Set.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] kv = line.Split('\t');
						if (kv.Length == 2) values[kv[0]] = kv[1];
					}
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
		}

		public static int GetInt(string key) { string v; return Values().TryGetValue(key, out v) && v.StartsWith("i") ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { string v; return Values().TryGetValue(key, out v) && v.StartsWith("f") ? float.Parse(v.Substring(1), CultureInfo.InvariantCulture) : 0; }
		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Messages go to the same output as the frame dumps, not to a log as in Unity.
		/// </summary>
		public static void Log(object message) { Engine.Output.WriteLine(message); }
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// These do nothing here; in Unity they draw only in the editor's scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}

	// Looks straight down from its position, orthographic: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y, p.z + (position.y - Screen.height / 2f) * unit), Vector3.down);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip lastShot;
		public void PlayOneShot(AudioClip clip) { lastShot = clip; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum WrapMode { Once, Loop, Clamp }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public int layer;
		public float time, speed = 1;
	}

	// Keeps which state plays on each layer.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<int, string> playing = new Dictionary<int, string>();

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
		public void CrossFade(string name) { AnimationState s = this[name]; if (s != null) playing[s.layer] = name; }
		public void Stop(string name) { foreach (int layer in playing.Where(p => p.Value == name).Select(p => p.Key).ToList()) playing.Remove(layer); }
		public bool IsPlaying(string name) { return playing.ContainsValue(name); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
