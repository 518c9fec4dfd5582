/*
 * Plays sounds through two AudioSources: one-shots on oneShotSoundsSource and one repeating clip
 * on loopSoundSource. Awake fills a dictionary, keyed by name, from the Resources "Sounds" folder.
 * A clip passed in plays only if a clip with the same name was loaded, and the loaded copy is the
 * one that plays. PlayLoopSound with a delay stores a pending loop, which Update counts down and
 * then starts. StopLoopSound cancels both the playing loop and any pending one.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour 
{
	//public members
	public static SoundPlayer Instance;
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;
	public AudioSource [] sources;
	bool isSoundMuted = false;
	/// <summary>
	/// Seconds left before the pending loop clip starts.
	/// </summary>
	float delayedLoopPlay = 0;
	float delayedPlay = 0;
	/// <summary>
	/// Set while a delayed loop is pending; Update counts down only while it is true.
	/// </summary>
	bool canStop = false;
	Dictionary<string,AudioClip> sounds = new Dictionary<string, AudioClip>();
	AudioClip delayedLoopClip,delayedClip;
	
	void Awake() {
		Instance = this;
		GetAllSounds();
	}
	
	void Start () 
	{		
	}
	
	void Update () 
	{
		if (delayedLoopPlay > 0 && canStop)
		{
			delayedLoopPlay -= Time.deltaTime;	
			if (delayedLoopPlay <= 0)	
			{							
				delayedLoopPlay = 0;
				// This call has no delay, so the clip plays at once unless the loop source is
				// already playing.
				PlayLoopSound(delayedLoopClip);
			}
		}
	}
	
	void GetAllSounds()
	{
		Object [] sounds = Resources.LoadAll("Sounds");
		if (sounds.Length > 0)
		{
			foreach(Object sound in sounds)
			{
				// The cast expects every asset under Sounds to be an AudioClip, and Add throws if
				// two clips share a name.
				AudioClip clip = (AudioClip)sound;
				this.sounds.Add(clip.name,clip);
			}
		}
		else
		{
			Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}
	
	public void PlaySound(AudioClip clip) 
	{				
		
		if (clip)  
		{
			if (sounds.ContainsKey(clip.name))
			{
				oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : "+clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	public void PlayLoopSound(AudioClip clip,float delay = 0) 
	{				
		if (clip)  
		{
			if (sounds.ContainsKey(clip.name))
			{
				if (delay == 0)
				{
					// A loop that is already playing is kept, so a new clip does not replace it
					// until StopLoopSound runs.
					if (!loopSoundSource.isPlaying)
					{
						loopSoundSource.clip = sounds[clip.name];
						loopSoundSource.loop = true;
						loopSoundSource.Play();
					}
				}
				else
				{
					// Only one delayed loop is held; a second call before it starts overwrites the
					// clip and the delay.
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : "+clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");
		}
	}

	public void StopLoopSound() 
	{				
		loopSoundSource.Stop();
		loopSoundSource.loop = false;
		loopSoundSource.clip = null;
		// Stopping while the start sound plays also cancels the loop that was still waiting to
		// begin.
		StopDelayedSound();

	}
	
	void StopDelayedSound()
	{
		if (canStop)
		{
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;

		}
	}

	public void MuteSounds(bool flag){
		foreach(AudioSource source in sources){
			source.mute = flag;
		}
	}

	public void SetLoopPitch(float value){
		loopSoundSource.pitch = value;
	}

	public void SetLoopVolume(float value){
		loopSoundSource.volume = value;
	}

}
