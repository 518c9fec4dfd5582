/*
 * Stores itself as Instance on Awake; ShowLevelSelect reactivates its object.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

	public static SelectLevel Instance;

	void Awake(){
		Instance = this;
	}

	public void ShowLevelSelect(){
		gameObject.SetActive(true);
	}
}
