using UnityEngine;

/// <summary>
/// Voice chat: records from the default microphone while the talk button is held and sends the
/// recording as chat type 3, its bytes being 16-bit little-endian mono PCM at Frequency (no codec);
/// PlayClipData plays such bytes back.
/// </summary>
public class MicroPhoneManager : BaseSingle<MicroPhoneManager>
{
    private const int Frequency = 8000;
    private const int MaxSeconds = 10;

    private AudioClip recordClip;
    private AudioSource source;

    public void StartRecord()
    {
        if (Microphone.IsRecording(null))
        {
            Microphone.End(null);
        }
        recordClip = Microphone.Start(null, false, MaxSeconds, Frequency);
    }

    /// <summary>
    /// Ends the recording and sends what was recorded (message 6002, type 3). Nothing is sent for
    /// an empty recording.
    /// </summary>
    public void StopRecord()
    {
        AudioClip clip = recordClip;
        recordClip = null;
        if (clip == null)
        {
            return;
        }
        // A recording that ran to MaxSeconds has stopped by itself and fills the whole clip.
        int length = Microphone.IsRecording(null) ? Microphone.GetPosition(null) : clip.samples;
        Microphone.End(null);
        if (length <= 0)
        {
            return;
        }

        float[] samples = new float[length * clip.channels];
        clip.GetData(samples, 0);
        byte[] pcm = new byte[length * 2];
        for (int i = 0; i < length; i++)
        {
            // The first channel only.
            short value = (short)(Mathf.Clamp(samples[i * clip.channels], -1f, 1f) * short.MaxValue);
            pcm[i * 2] = (byte)value;
            pcm[i * 2 + 1] = (byte)(value >> 8);
        }

        Chat.HPChatSend info = new Chat.HPChatSend();
        info.type = 3;
        info.msg = pcm;
        BaseSingle<NetworkManager>.GetInstance().SendMessage(6002, info);
    }

    /// <summary>
    /// Plays bytes made by StopRecord, unless voice sound is off in the settings.
    /// </summary>
    public void PlayClipData(byte[] data)
    {
        if (data == null || data.Length < 2 || !BaseSingle<GameSettingManager>.GetInstance().isSound)
        {
            return;
        }
        int length = data.Length / 2;
        float[] samples = new float[length];
        for (int i = 0; i < length; i++)
        {
            samples[i] = (short)(data[i * 2] | (data[i * 2 + 1] << 8)) / (float)short.MaxValue;
        }
        AudioClip clip = AudioClip.Create("voice", length, 1, Frequency, false);
        clip.SetData(samples, 0);

        if (source == null)
        {
            source = new GameObject("MicroPhoneManager").AddComponent<AudioSource>();
        }
        source.clip = clip;
        source.Play();
    }
}
