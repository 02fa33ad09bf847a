/*
 * Plays an array of clips one after another on the attached AudioSource.
 */
using UnityEngine;


//使用方法。先setaudio 再调用play
public class QAudioPlay : MonoBehaviour {
		int aIndex=0;
		bool IsPlay=false;
		AudioSource audio;
		AudioClip[] audios;
		void Awake()
		{
				audio = GetComponent<AudioSource>();
		}
		/// <summary>
		/// When a clip finishes, the next one starts; after the last clip the index resets and the
		/// component disables itself until PlayAudio enables it again.
		/// </summary>
		void Update () {
				if(IsPlay&&!audio.isPlaying)
				{
						if(aIndex+1<audios.Length)
						{
							audio.clip=audios[aIndex+1];
							audio.Play();
							aIndex++;
						}else 
						{
							IsPlay=false;
							aIndex=0;
							enabled=false;
						}
				}
		}
		public void SetAudio(string[] audioname)
		{
				audios = new AudioClip[audioname.Length];
				for(int i=0;i<audioname.Length;i++)
				{
						audios[i] = Resources.Load<AudioClip>(audioname[i]);
				}
		}
		public void PlayAudio()
		{
				if(audios.Length>0)
				{
						IsPlay=true;
						enabled=true;
						aIndex=0;
						audio.clip=audios[0];
						audio.Play();	
				}
		}
		public void Dispose()
		{
		}

}
