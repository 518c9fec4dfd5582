/*
 * Tests drive the scene with Scene.Press commands and check what the audio sources print to a
 * captured console. The constructor redirects Console output and rebuilds the scene, so each test
 * gets fresh scripts and Instances. Printed clears the capture first, so it returns only what its
 * own commands printed. Timing checks count wait's 0.1 s frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static Instances and Time is static: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	StringWriter console = new StringWriter();
	AudioSource loop;

	public JobTests(){
		// Output is redirected before Build, so anything Build prints is captured. The first test
		// expects nothing to be printed.
		Console.SetOut(console);
		Scene.Build();
		// The loop source is cached from the SoundPlayer that this Build created.
		loop = SoundPlayer.Instance.loopSoundSource;
	}

	string Printed(params string[] commands){
		console.GetStringBuilder().Clear();
		foreach (string command in commands)
			Scene.Press(command);
		return console.ToString();
	}

	/// <summary>
	/// Returns the level's current gun sprite name, for example "blue1".
	/// </summary>
	static string Gun(int level){
		return Main.Instance.levels[level].GetComponent<UI2DSprite>().sprite2D.name;
	}

	[Fact]
	public void StartLoadsSoundsAndShowsLevelSelect(){
		Assert.Equal("", console.ToString());
		Assert.True(SelectLevel.Instance.gameObject.activeSelf);
		Assert.All(Main.Instance.levels, level => Assert.False(level.activeSelf));
	}

	[Fact]
	public void PickLevelMakesItsClipsCurrentAndGunBlue(){
		Printed("level 1");
		Main main = Main.Instance;
		Assert.False(SelectLevel.Instance.gameObject.activeSelf);
		Assert.True(main.levels[1].activeSelf);
		Assert.Equal("loop1 start1 end1 beep1", string.Join(" ", main.currentLevelSound.name, main.currentStartSound.name, main.currentEndSound.name, main.currentBeepSound.name));
		Assert.Equal("blue1", Gun(1));
	}

	[Fact]
	public void EngineOnPlaysStartThenLoopAfterStartLength(){
		// The loop must not start within 24 frames, 2.4 s, after engine on. It must have started
		// by frame 26, 2.6 s.
		Assert.Contains("OneShotSource plays start0 once", Printed("level 0", "engine"));
		Assert.DoesNotContain("LoopSource", Printed("wait 2.4"));
		Assert.Contains("LoopSource plays loop0 in a loop", Printed("wait 0.2"));
	}

	[Fact]
	public void EngineOffPlaysEndAndStopsLoop(){
		Assert.Contains("plays end0 once", Printed("level 0", "engine", "wait 3", "engine"));
		Assert.False(loop.isPlaying);
		// The engine is turned on and then off within 1 s, and 3 s later the loop still must not
		// play. This means a pending delayed loop is dropped when the engine goes off.
		Assert.DoesNotContain("LoopSource", Printed("engine", "wait 1", "engine", "wait 3"));
	}

	[Fact]
	public void BeepPlaysLevelBeepAndWarnsBeforeAnyLevel(){
		// Before any level is loaded the beep clip is unset, so beeping prints a warning.
		Assert.Contains("Audioclip not attached to script", Printed("beep"));
		Assert.Contains("plays beep1 once", Printed("level 1", "beep"));
	}

	[Fact]
	public void ColourButtonsSwitchSpriteWithSound(){
		Printed("level 0");
		foreach (string colour in new[] { "green", "red", "blue" })
		{
			Assert.Contains("plays changeColor once", Printed(colour));
			Assert.Equal(colour + "0", Gun(0));
		}
	}

	[Fact]
	public void CloseLevelResetsAndShowsLevelSelect(){
		Printed("level 0", "red", "engine", "wait 3", "close");
		Assert.Equal("blue0", Gun(0));
		// After close, the Blue tween was last played in reverse, while Green and Red were played
		// forward.
		Assert.Equal(new[] { "reverse", "forward", "forward" }, Array.ConvertAll(Main.Instance.colorTweens, tween => tween.lastPlayed));
		Assert.True(SelectLevel.Instance.gameObject.activeSelf);
		Assert.False(Main.Instance.levels[0].activeSelf);
		Assert.False(loop.isPlaying);
		// The next level's engine uses that level's own start clip.
		Assert.Contains("plays start1 once", Printed("level 1", "engine"));
	}

	[Fact]
	public void MuteSetsEverySource(){
		Printed("mute on");
		Assert.All(SoundPlayer.Instance.sources, source => Assert.True(source.mute));
		Printed("mute off");
		Assert.All(SoundPlayer.Instance.sources, source => Assert.False(source.mute));
	}

	[Fact]
	public void PitchAndVolumeSetLoopSource(){
		Printed("pitch 1.5", "volume 0.5");
		Assert.Equal(1.5f, loop.pitch);
		Assert.Equal(0.5f, loop.volume);
	}

	[Fact]
	public void ClipNotLoadedWarns(){
		// A clip that was never loaded warns by its name.
		SoundPlayer.Instance.PlaySound(new AudioClip { name = "missing" });
		Assert.Contains("Can't find audioclip with name : missing", console.ToString());
	}

	[Fact]
	public void SecondDelayedLoopReplacesFirstAndPlainLoopWaitsItsTurn(){
		AudioClip[] loops = Main.Instance.engineLoopSounds;
		SoundPlayer.Instance.PlayLoopSound(loops[0], 2);
		SoundPlayer.Instance.PlayLoopSound(loops[1], 1);
		// The second delayed loop, with a 1 s delay, replaces the first, so loop1 plays after 1.1
		// s.
		Assert.Contains("plays loop1", Printed("wait 1.1"));
		SoundPlayer.Instance.PlayLoopSound(loops[0]);
		// A plain loop call while loop1 plays leaves loop1 as the current clip.
		Assert.Equal("loop1", loop.clip.name);
	}
}
