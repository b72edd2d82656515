using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	/// <summary>
	/// One AudioSource a sound-effect channel, so a sound on one channel doesn't cut off another,
	/// and one for the BGM.
	/// </summary>
	public class Sound
	{
		private static GameObject speaker;
		private static Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource> ();
		private static AudioSource bgm;

		private static AudioSource NewSource ()
		{
			if (speaker == null) {
				speaker = new GameObject ("Sound");
			}
			return speaker.AddComponent<AudioSource> ();
		}

		public static void PlaySE (string path, int channel = 1, float volume = 1f)
		{
			if (!channels.ContainsKey (channel)) {
				channels [channel] = NewSource ();
			}
			AudioSource source = channels [channel];
			source.clip = Resources.Load<AudioClip> (path);
			source.volume = volume;
			source.Play ();
		}

		public static void PlayBGM (string path, bool loop)
		{
			if (bgm == null) {
				bgm = NewSource ();
			}
			bgm.clip = Resources.Load<AudioClip> (path);
			bgm.loop = loop;
			bgm.Play ();
		}
	}
}
