// Stand-in for the audio toolkit's AudioController and AudioObject, and for the sound device: it
// prints the sounds it would play. It is not the toolkit; it holds only what the game calls. The
// current music is an AudioObject on an object with an AudioSource, kept across level loads.
// The toolkit's four types in src/additionalAudioController.cs stay there.
using UnityEngine;

public static class AudioController
{
	static AudioObject music;

	public static void Play(string name)
	{
		Play(name, 1, 0, 0);
	}

	public static void Play(string name, float volume, float delay, float startTime)
	{
		Debug.Log("[sound] " + name);
	}

	/// <summary>Makes the track the current music.</summary>
	public static void PlayMusic(string name)
	{
		if (music == null || music.gameObject.destroyed)
		{
			var g = new GameObject("AudioObject");
			g.AddComponent<AudioSource>();
			music = g.AddComponent<AudioObject>();
			Object.DontDestroyOnLoad(g);
		}
		music.clipName = name;
		Debug.Log("[music] " + name);
	}

	public static bool IsPlaying(string name)
	{
		return music != null && !music.gameObject.destroyed && music.clipName == name;
	}

	public static AudioObject GetCurrentMusic()
	{
		return music;
	}
}

public class AudioObject : MonoBehaviour
{
	internal string clipName;
}
