// Stand-in for the Unity engine: audio. Nothing is heard: AudioSource prints one line per play and
// stop ("[audio] play <clip> (<length>s)"); AudioClip keeps its samples; Microphone records silence.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        private float[] data;

        public int samples { get; private set; }

        public int channels { get; private set; }

        public int frequency { get; private set; }

        public float length
        {
            get { return frequency == 0 ? 0f : (float)samples / frequency; }
        }

        /// <summary>
        /// The stream argument is ignored in this stub, while in Unity it asks for a clip whose
        /// data a read callback generates on the fly.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip
            {
                name = name,
                samples = lengthSamples,
                channels = channels,
                frequency = frequency,
                data = new float[lengthSamples * channels],
            };
        }

        /// <summary>Copies samples from offsetSamples on into data (wrapping round the clip's end, as Unity does).</summary>
        public bool GetData(float[] target, int offsetSamples)
        {
            if (this.data.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < target.Length; i++)
            {
                target[i] = this.data[(offsetSamples * channels + i) % this.data.Length];
            }
            return true;
        }

        public bool SetData(float[] source, int offsetSamples)
        {
            if (data.Length == 0)
            {
                return false;
            }
            for (int i = 0; i < source.Length; i++)
            {
                data[(offsetSamples * channels + i) % data.Length] = source[i];
            }
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float spatialBlend;

        private bool playing;
        private float until;

        /// <summary>True while the clip (or a one-shot) has time left, or a looping clip plays.</summary>
        public bool isPlaying
        {
            get { return playing && loop || Time.realtimeSinceStartup < until; }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            Print("play", clip, loop ? " loop" : "");
            playing = true;
            until = Time.realtimeSinceStartup + clip.length;
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.Out.WriteLine("[audio] stop " + (clip == null ? "" : clip.name));
            }
            playing = false;
            until = 0f;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot == null)
            {
                return;
            }
            Print("play", oneShot, "");
            until = Math.Max(until, Time.realtimeSinceStartup + oneShot.length);
        }

        /// <summary>
        /// This stub only prints a line, while Unity creates a temporary GameObject with an
        /// AudioSource at the position, plays the clip and destroys the object when it ends.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip != null)
            {
                Print("play", clip, " at " + position);
            }
        }

        private static void Print(string what, AudioClip c, string extra)
        {
            Console.Out.WriteLine("[audio] " + what + " " + c.name + " (" + c.length.ToString("0.##", CultureInfo.InvariantCulture) + "s)" + extra);
        }
    }

    /// <summary>The phone's microphone: records silence into a clip of the asked length.</summary>
    public static class Microphone
    {
        private static AudioClip clip;
        private static bool looping;
        private static float startedAt;

        /// <summary>
        /// This stub ignores deviceName here and in End, IsRecording and GetPosition, while Unity
        /// records from the named device, with null meaning the default one.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            looping = loop;
            startedAt = Time.realtimeSinceStartup;
            Console.Out.WriteLine("[phone] microphone start " + lengthSec + "s " + frequency + "Hz");
            return clip;
        }

        public static void End(string deviceName)
        {
            if (clip != null)
            {
                Console.Out.WriteLine("[phone] microphone end");
            }
            clip = null;
        }

        /// <summary>A recording that is not looping stops by itself when its clip is full.</summary>
        public static bool IsRecording(string deviceName)
        {
            return clip != null && (looping || Elapsed() < clip.samples);
        }

        /// <summary>The sample the recording has reached.</summary>
        public static int GetPosition(string deviceName)
        {
            if (clip == null || clip.samples == 0)
            {
                return 0;
            }
            long at = Elapsed();
            return (int)(looping ? at % clip.samples : Math.Min(at, clip.samples));
        }

        private static long Elapsed()
        {
            return (long)((Time.realtimeSinceStartup - startedAt) * clip.frequency);
        }

        internal static void Clear()
        {
            clip = null;
        }
    }
}
