/*
 * Plays a sequence of named voice clips back to back on a temporary AudioSource placed at the main
 * camera. Clips come from MusicManager's male or female dictionary. A GameRunner tick pulls the
 * next name only when nothing is playing, and once the list is empty the object tears itself down.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拼接语音
/// </summary>
public class SplicingAudio {

	private AudioSource audio;
	private int sex;
	private List<string> list;
	private GameRunner runner;

    public SplicingAudio( int sex, List<string> list )
    {
		this.audio = new GameObject().AddComponent<AudioSource>();
		this.audio.name = "AudioSource";
		this.audio.transform.position = Camera.main.transform.position;
		this.sex = sex;
		this.list = list;

		runner = new GameRunner (RunnerHandle, 0, 0);
		runner.Start ();
    }

	void RunnerHandle(float t){
		if (!audio.isPlaying) {
			if (list.Count > 0) {
				string voiceName = list [0];
				// The stored list is the caller's own List, so names are removed from it as they
				// play.
				list.RemoveAt (0);
				Dictionary<string,AudioClip> dic;

				if (sex == 1) {
					dic = MusicManager.manAudioDic;
				} else {
					dic = MusicManager.womanAudioDic;
				}
				AudioClip audioClip;
				if (dic.TryGetValue (voiceName, out audioClip)) {
					audio.PlayOneShot (audioClip);
				}
			} else {
				CleanUp ();
			}
		}
	}

    /// <summary>
    /// 清除
    /// </summary>
    void CleanUp()
    {
        this.list = null;

        runner.CleanUp();

        MonoBehaviour.Destroy(audio.gameObject);
        this.audio = null;

    }

}
