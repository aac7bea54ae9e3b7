using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton reached through inter and kept across scene loads. A looping clip is the
/// music, one at a time; the others are sound effects.
/// </summary>
public class AudionManger : MonoBehaviour {
	public static bool musiceOff = false;//音乐关闭
	public static bool soundOff = false;//音效关闭

	static AudionManger _inter;
	public static AudionManger inter{
		get{
			if(_inter == null){
				GameObject go = new GameObject("AudionManger");
				go.AddComponent<AudionManger>();
				DontDestroyOnLoad(go);
				_inter = go.GetComponent<AudionManger>();
			}
			return _inter;
		}
	}

	AudioSource musice;
	List<AudioSource> sounds = new List<AudioSource>();

	void Awake(){
		musice = gameObject.AddComponent<AudioSource>();
		musice.loop = true;
	}

	void Update(){
		musice.mute = musiceOff;
	}

	public void Play(string name){
		Play(name, false, false);
	}

	public void Play(string name, bool loop){
		Play(name, loop, false);
	}

	/// <summary>
	/// keep leaves a clip that is still playing alone rather than start it again.
	/// </summary>
	public void Play(string name, bool loop, bool keep){
		if(loop){
			if(keep && musice.isPlaying && musice.clip.name == name){
				return;
			}
			musice.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
			musice.mute = musiceOff;
			musice.Play();
			return;
		}
		if(soundOff){
			return;
		}
		AudioSource free = null;
		for(int i = 0; i < sounds.Count; i++){
			if(sounds[i].isPlaying){
				if(keep && sounds[i].clip.name == name){
					return;
				}
			}else if(free == null){
				free = sounds[i];
			}
		}
		if(free == null){
			free = gameObject.AddComponent<AudioSource>();
			sounds.Add(free);
		}
		free.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
		free.Play();
	}

	public void StopMusice(){
		musice.Stop();
	}
}
