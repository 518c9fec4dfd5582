/*
 * Swaps the sprite on this object's UI2DSprite among three assigned sprites. Main calls these
 * setters when a level loads, when it closes and on each color switch.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

	public bool isPressed;

	public Sprite blueSprite;
	public Sprite greenSprite;	
	public Sprite redSprite;
	
	public GameObject blueEffect;
	public GameObject greenEffect;	
	public GameObject redEffect;
	
	UI2DSprite gunSprite;
	Main main;
	// Use this for initialization
	void Awake () {
		gunSprite = GetComponent<UI2DSprite>();
		main = Main.Instance;
	}
	
	void Start () {
		
	}

	void Update () 
	{
		

	}

	public void SetColorBlue(){
		// gunSprite is looked up in Awake, so every setter needs Awake to have run first.
		gunSprite.sprite2D = blueSprite;
	}

	public void SetColorGreen(){
		gunSprite.sprite2D = greenSprite;	
	}

	public void SetColorRed(){
		gunSprite.sprite2D = redSprite;
	}
}
