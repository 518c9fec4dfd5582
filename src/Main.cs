/*
 * Runs the scene's current level. LoadLevel turns on one level object and picks that level's
 * engine loop, start, stop and beep clips and its Weapon, which ToggleEngine, PlayBeep and the
 * color switch methods then use. All sound goes through SoundPlayer.Instance. CloseLevel puts the
 * gun, the buttons and the engine state back. LoadLevel must run before the other public methods,
 * since they read the fields it sets.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	//public members
	public static Main Instance;
    public GameObject[] levels;
    public GameObject activeLevel;
	public TweenColor[] colorTweens;
	public AudioClip[] engineLoopSounds;	
	public AudioClip[] engineStartSounds;	
	public AudioClip[] engineEndSounds;
	public AudioClip[] beepSounds;
	public AudioClip currentLevelSound;	
	public AudioClip currentStartSound;
	public AudioClip currentEndSound;
	public AudioClip currentBeepSound;
	public AudioClip changeColorSound;		

	/// <summary>
	/// Tracks whether the engine is on, so ToggleEngine knows whether to start it or stop it.
	/// </summary>
	bool engineStarted = false;	
	public int levelIndex;
	public Weapon activeGunScript;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    public void PlayBeep()
    {
        SoundPlayer.Instance.PlaySound(currentBeepSound);
    }
	
	public void ToggleEngine()
	{
		if (!engineStarted)
		{
			engineStarted = true;
            SoundPlayer.Instance.PlaySound(currentStartSound);
            // The loop is delayed by the start clip's length in seconds, so it begins when the
            // start sound ends.
            SoundPlayer.Instance.PlayLoopSound(currentLevelSound, currentStartSound.length);
		}else if(engineStarted){			
			engineStarted = false;
            SoundPlayer.Instance.PlaySound(currentEndSound);
			SoundPlayer.Instance.StopLoopSound();
		}
	}

	public void SwitchColorBlue(){
		
		activeGunScript.SetColorBlue();
		SoundPlayer.Instance.PlaySound(changeColorSound);
	}

	public void SwitchColorGreen(){
	
		activeGunScript.SetColorGreen();
		SoundPlayer.Instance.PlaySound(changeColorSound);
	}
	
	public void SwitchColorRed(){
	
		activeGunScript.SetColorRed();
		SoundPlayer.Instance.PlaySound(changeColorSound);
	}
    public void LoadLevel(int levelIndex)
    {
		this.levelIndex = levelIndex;
        Time.timeScale = 1;
		// The same index is used for levels and for all four clip arrays, so each array needs an
		// entry at that index.
		activeLevel = levels[levelIndex];
        activeLevel.SetActive(true);
		currentLevelSound = engineLoopSounds[levelIndex];		
		currentStartSound = engineStartSounds[levelIndex];		
		currentEndSound = engineEndSounds[levelIndex];		
		currentBeepSound = beepSounds[levelIndex];		
		activeGunScript = activeLevel.GetComponent<Weapon>();
		activeGunScript.SetColorBlue();
    }



    public void CloseLevel()
    {
		activeGunScript.SetColorBlue();
		ResetColorButtons();
        SelectLevel.Instance.ShowLevelSelect();
        activeLevel.SetActive(false);
		// With the flag cleared, the next ToggleEngine after a level loads starts the engine
		// again.
		engineStarted = false;
		SoundPlayer.Instance.StopLoopSound();
    }

	void ResetColorButtons(){
		// Plays the first tween in reverse and the other two forward, so colorTweens needs at
		// least three entries.
		colorTweens[0].PlayReverse();	
		colorTweens[1].PlayForward();	
		colorTweens[2].PlayForward();	
	}

}
