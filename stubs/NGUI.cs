// Stand-in for NGUI's widgets, not NGUI itself: only the members that src/ and example/ call.
using UnityEngine;

public class UI2DSprite : MonoBehaviour {
	public Sprite sprite2D;
}

public class TweenColor : MonoBehaviour {
	// "forward" or "reverse": the way it last played.
	public string lastPlayed;

	public void PlayForward(){
		lastPlayed = "forward";
	}

	public void PlayReverse(){
		lastPlayed = "reverse";
	}
}
