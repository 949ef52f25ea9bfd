/*
 * Loads whichever scene the menu or result buttons named in GameManager.levelToLoad.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevel : MonoBehaviour {
	
	public string levelToLoad;
	
	// Use this for initialization
	void Start () {	
		Application.LoadLevel(GameManager.levelToLoad);	
	}	

}
