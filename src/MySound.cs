using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's clips on AudioSources of the transforms asked for. soundClips follows the
/// SOUND_CLIP order; soundON is kept in PlayerPrefs.
/// </summary>
public class MySound : MonoBehaviour
{
	private static MySound _instance = null;
	public static MySound SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(MySound)) as MySound;
			}
			return _instance;
		}
	}
	public AudioClip[] soundClips;
	public bool soundON = true;

	void Awake ()
	{
		// No saved choice yet means sound on.
		soundON = !PlayerPrefs.HasKey ("soundON") || PlayerPrefs.GetInt ("soundON") == 1;
	}

	/// <summary>
	/// Called every GUI pass with the toggle's state; only a change is saved, and turning sound off
	/// stops what is playing.
	/// </summary>
	public void setSoundMode (bool mode)
	{
		if (mode == soundON) {
			return;
		}
		soundON = mode;
		PlayerPrefs.SetInt ("soundON", mode ? 1 : 0);
		if (!soundON) {
			foreach (AudioSource source in FindObjectsOfType (typeof(AudioSource))) {
				source.Stop ();
			}
		}
	}

	/// <summary>
	/// Each clip gets its own AudioSource on the transform. A clip already playing there is left
	/// as it is, so callers may ask for it every frame.
	/// </summary>
	public static void playSound (SOUND_CLIP clip, Transform target, float volume, bool loop)
	{
		if (!SharedInstance.soundON) {
			return;
		}
		AudioClip audioClip = SharedInstance.soundClips [(int)clip];
		AudioSource source = getSource (audioClip, target);
		if (source == null) {
			source = target.gameObject.AddComponent<AudioSource> ();
			source.clip = audioClip;
		}
		if (source.isPlaying) {
			return;
		}
		source.volume = volume;
		source.loop = loop;
		source.Play ();
	}

	/// <summary>
	/// Fades the clip playing on the transform out over the given seconds, then stops it.
	/// </summary>
	public static void StopSound (SOUND_CLIP clip, float seconds, Transform target)
	{
		AudioSource source = getSource (SharedInstance.soundClips [(int)clip], target);
		if (source != null && source.isPlaying) {
			SharedInstance.StartCoroutine (SharedInstance.FadeOut (source, seconds));
		}
	}

	public static void StopSoundAfter (SOUND_CLIP clip, Transform target, float seconds, float delay)
	{
		SharedInstance.StartCoroutine (SharedInstance.StopAfter (clip, target, seconds, delay));
	}

	private static AudioSource getSource (AudioClip audioClip, Transform target)
	{
		foreach (AudioSource source in target.GetComponents<AudioSource> ()) {
			if (source.clip == audioClip) {
				return source;
			}
		}
		return null;
	}

	private IEnumerator FadeOut (AudioSource source, float seconds)
	{
		float step = source.volume / seconds;
		// The source goes with its object when a level is unloaded during the fade.
		while (source != null && source.isPlaying && source.volume > 0) {
			source.volume -= step * Time.deltaTime;
			yield return null;
		}
		if (source != null) {
			source.Stop ();
		}
	}

	private IEnumerator StopAfter (SOUND_CLIP clip, Transform target, float seconds, float delay)
	{
		yield return new WaitForSeconds (delay);
		if (target != null) {
			StopSound (clip, seconds, target);
		}
	}
}
