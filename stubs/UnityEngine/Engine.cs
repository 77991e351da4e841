// Stand-in for the Unity engine (not the engine itself): time, randomness, the application,
// saved settings, the debug overlay, animation and sound. There is no renderer and no speaker:
// what the device would show or play is written to standard output, a line each.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.frame * deltaTime; } }
	}

	public static class Mathf
	{
		public static float Ceil(float f)
		{
			return (float)System.Math.Ceiling(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>From min up to, but not including, max.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>Immediate-mode overlay: draws nothing; a button is true once after the host clicked its text.</summary>
	public static class GUI
	{
		internal static string clicked;

		public static void Box(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			if (clicked != text) {
				return false;
			}
			clicked = null;
			return true;
		}
	}

	public static class Application
	{
		/// <summary>The device the game runs on; the host sets it.</summary>
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;

		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads at the end of the frame, through the host's scene builder.</summary>
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Host.scenes[index]);
		}

		public static void OpenURL(string url)
		{
			System.Console.WriteLine("url: " + url);
		}
	}

	/// <summary>Saved to PlayerPrefs.txt in the working folder, so values last between runs.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int split = line.LastIndexOf('=');
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values()) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public string name;
	}

	/// <summary>Clips in their order; enumerating gives an AnimationState for each.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationClip> clips = new List<AnimationClip>();
		public WrapMode wrapMode;
		string playing;

		public void Play(string name)
		{
			playing = name;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public AnimationClip GetClip(string name)
		{
			return clips.Find(c => c.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			foreach (AnimationClip clip in clips) {
				yield return new AnimationState { name = clip.name };
			}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>Writes out the name of the clip it plays.</summary>
		public void Play()
		{
			if (clip != null) {
				System.Console.WriteLine("sound: " + clip.name);
			}
		}
	}
}
