/*
 * Plays looping background music on a dedicated AudioSource and plays effects on the main camera's
 * AudioSource. Clips are loaded from Resources through a cache keyed by path.
 */
using UnityEngine; 
using System.Collections;

public class MusicController : BaseController<MusicController>
{
	private AudioSource audio;

	private AudioSource _CameraAudioSource;
	private Hashtable sounds = new Hashtable();

	public MusicController(){
		audio = new GameObject ().AddComponent<AudioSource> ();
		audio.name = "AudioSource";
		audio.transform.position = Camera.main.transform.position;
	}

	/// <summary>
	/// The Hashtable indexer gives null for a missing key, so existing keys and failed (null) loads
	/// are never stored. A path that fails to load is tried again on every call.
	/// </summary>
	private void Add(string key, AudioClip value) 
	{
		if (sounds [key] != null || value == null)
			return;
		sounds.Add (key, value);
	}

	private AudioClip Get(string key) 
	{
		if (sounds [key] == null)
			return null;
		return sounds[key] as AudioClip;
	}

	public AudioClip LoadAudioClip(string path)
	{
		AudioClip clip = Get(path);
		if (clip == null) {
			clip =  (AudioClip)Resources.Load (path, typeof(AudioClip));
			Add (path, clip);
		}
		return clip;
	}

	public bool CanPlayBackSound(){
		string key = GameConst.AppPrefix + "BackSound";
		int value = PlayerPrefs.GetInt (key, 1);
		return value == 1 ? true : false;
	}

	/// <summary>
	/// If the matching track is playing, it keeps playing when canPlay is true and stops when
	/// canPlay is false. A different track is replaced or stopped.
	/// </summary>
	public void PlayBacksound(string name, bool canPlay){
		// Music already playing is not restarted: this matches when the clip name is the last part
		// of the requested path.
		if (audio.clip != null && name.Substring (name.LastIndexOf ('/') + 1) == audio.clip.name) {
			if (!canPlay) {
				audio.Stop ();
				audio.clip = null;
			}
			return;
		}
		if (canPlay) {
			audio.loop = true;
			audio.clip = LoadAudioClip (name);
			audio.Play ();
		} else {
			audio.Stop ();
			audio.clip = null;
		}
	}

	/// <summary>
	/// Both preference checks default to 1, so sound stays on until 0 is stored.
	/// </summary>
	public bool CanPlaySoundEffect(){
		string key = "isMEffect";
		int value = PlayerPrefs.GetInt (key, 1);
		return value == 1 ? true : false;
	}

	public void Play(AudioClip clip, Vector3 position, bool is3D = false) 
	{
		if (!CanPlaySoundEffect ())
			return;
		if (clip == null) return;
		if (is3D) {
			AudioSource.PlayClipAtPoint (clip, position);
		} else {
			CameraAudioSource.PlayOneShot (clip);
		}
	}

	/// <summary>
	/// Adds a non-spatial AudioSource to the main camera on first use and reuses it afterwards.
	/// </summary>
	private AudioSource CameraAudioSource{
		get {
			AudioSource cam = Camera.main.gameObject.GetComponent<AudioSource>();
			if( cam == null ) {
				cam = Camera.main.gameObject.AddComponent<AudioSource>();
				cam.spatialBlend = 0f;
			}
			return cam;
		}
	}
}
