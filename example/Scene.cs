/*
 * Builds a game scene in code, then turns typed commands into calls on the scene's scripts. Build
 * creates a Game object with SoundPlayer and Main, two audio sources, a level-select object, two
 * hidden levels each holding a sprite and a Weapon, and three colour-button tweens. It hands the
 * Sounds clips to Main by file name. Press splits a command on spaces and calls the matching Main
 * or SoundPlayer method through their static Instances. Build must run before Press, because the
 * "wait" command sends Update to each object in the list Build fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Does the scene's and the engine's part: builds in code what the scene would hold, and turns a
// typed command into what its button, slider or frames would do.
public static class Scene {

	public static List<GameObject> objects;

	public static void Build(){
		// The list is replaced, so a second Build drops the earlier objects from wait's frames.
		objects = new List<GameObject>();
		GameObject game = Add("Game");
		// Main's Awake runs here, before any Weapon's.
		SoundPlayer player = game.AddComponent<SoundPlayer>();
		Main main = game.AddComponent<Main>();
		// SoundPlayer's Awake has already run here because Game is active, so it ran before these
		// sources were set.
		player.oneShotSoundsSource = Add("OneShotSource").AddComponent<AudioSource>();
		player.loopSoundSource = Add("LoopSource").AddComponent<AudioSource>();
		player.sources = new AudioSource[] { player.oneShotSoundsSource, player.loopSoundSource };
		// LevelSelect starts active, so SelectLevel's Awake sets its Instance at once and the
		// level select is shown from the start.
		Add("LevelSelect").AddComponent<SelectLevel>();

		Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
		// Clips are keyed by file name without its extension. A missing folder yields no clips,
		// which leaves every lookup below null.
		foreach (UnityEngine.Object sound in Resources.LoadAll("Sounds"))
			clips[sound.name] = (AudioClip)sound;
		AudioClip[] Clips(string kind){
			// For example, Clips("loop") gives { loop0, loop1 }, one clip per level index. A
			// missing name gives null instead of throwing.
			return new AudioClip[] { clips.GetValueOrDefault(kind + 0), clips.GetValueOrDefault(kind + 1) };
		}
		main.engineLoopSounds = Clips("loop");
		main.engineStartSounds = Clips("start");
		main.engineEndSounds = Clips("end");
		main.beepSounds = Clips("beep");
		main.changeColorSound = clips.GetValueOrDefault("changeColor");

		main.levels = new GameObject[2];
		for (int i = 0; i < main.levels.Length; i++)
		{
			GameObject level = main.levels[i] = Add("Level" + i);
			// The level is hidden before its components are added, so Weapon's Awake waits until
			// the level is first activated.
			level.SetActive(false);
			level.AddComponent<UI2DSprite>();
			Weapon gun = level.AddComponent<Weapon>();
			gun.blueSprite = new Sprite { name = "blue" + i };
			gun.greenSprite = new Sprite { name = "green" + i };
			gun.redSprite = new Sprite { name = "red" + i };
		}
		// The tweens are kept in Blue, Green, Red order, and the tests read them in that order.
		main.colorTweens = Array.ConvertAll(new[] { "Blue", "Green", "Red" }, colour => Add(colour + "Button").AddComponent<TweenColor>());
	}

	static GameObject Add(string name){
		GameObject added = new GameObject(name);
		objects.Add(added);
		return added;
	}

	public static void Press(string command){
		// For example, "pitch 1.5" splits into { "pitch", "1.5" }. A missing argument throws, and
		// an unknown first word does nothing.
		string[] word = command.Split(' ');
		switch (word[0])
		{
			case "level":
				SelectLevel.Instance.gameObject.SetActive(false);
				Main.Instance.LoadLevel(int.Parse(word[1]));
				break;
			case "engine": Main.Instance.ToggleEngine(); break;
			case "beep": Main.Instance.PlayBeep(); break;
			case "blue": Main.Instance.SwitchColorBlue(); break;
			case "green": Main.Instance.SwitchColorGreen(); break;
			case "red": Main.Instance.SwitchColorRed(); break;
			case "close": Main.Instance.CloseLevel(); break;
			// Any word other than "on" unmutes.
			case "mute": SoundPlayer.Instance.MuteSounds(word[1] == "on"); break;
			case "pitch": SoundPlayer.Instance.SetLoopPitch(float.Parse(word[1])); break;
			case "volume": SoundPlayer.Instance.SetLoopVolume(float.Parse(word[1])); break;
			case "wait":
				// S seconds as frames of 0.1 s.
				Time.unscaledDeltaTime = 0.1f;
				// For example, "wait 2.4" rounds 24.0 to 24 frames, or 2.4 s. Math.Round rounds
				// halves to even, so "wait 0.25" gives 2 frames.
				for (int frame = 0; frame < Math.Round(float.Parse(word[1]) * 10); frame++)
					foreach (GameObject o in objects)
						o.SendMessage("Update");
				break;
		}
	}
}
