using System;
using UnityEngine;

// The start: builds the scene, then does one command a line and shows what the player sees and hears.
Scene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
	Scene.Press(line);
	GameObject level = Main.Instance.activeLevel;
	AudioSource loop = SoundPlayer.Instance.loopSoundSource;
	Console.WriteLine("> level select " + (SelectLevel.Instance.gameObject.activeSelf ? "shown" : "hidden")
		+ (level ? "; " + level.name + (level.activeSelf ? " active" : " hidden") + ", gun " + level.GetComponent<UI2DSprite>().sprite2D.name : "")
		+ "; loop " + (loop.clip ? loop.clip.name : "none") + (loop.isPlaying ? " playing" : " stopped")
		+ ", pitch " + loop.pitch + ", volume " + loop.volume + ", mute " + (loop.mute ? "on" : "off")
		+ "; tweens " + string.Join(" ", Array.ConvertAll(Main.Instance.colorTweens, tween => tween.lastPlayed ?? "-")));
}
