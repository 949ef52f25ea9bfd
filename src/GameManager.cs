/*
 * Holds game-wide progress in static fields that outlive scene loads. Level lock states and star
 * counts are read from PlayerPrefs into 24-entry arrays, and the loading scene reads levelToLoad.
 * On Android, Home quits and Escape quits while sceneState is 1.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {
	
	public static string levelToLoad;
	
	public static int totalLevels;
	
	/// <summary>
	/// Index i holds level i+1. Level 1 is always unlocked, and the rest read keys "level2" to
	/// "level24" with "locked" as the default. LevelManager.Win updates both the array and the key.
	/// </summary>
	public static string[]levels = new string[24]{
		"unlocked",
		PlayerPrefs.GetString("level" + 2, "locked"),
		PlayerPrefs.GetString("level" + 3, "locked"),
		PlayerPrefs.GetString("level" + 4, "locked"),
		PlayerPrefs.GetString("level" + 5, "locked"),
		PlayerPrefs.GetString("level" + 6, "locked"),
		PlayerPrefs.GetString("level" + 7, "locked"),
		PlayerPrefs.GetString("level" + 8, "locked"),
		PlayerPrefs.GetString("level" + 9, "locked"),
		PlayerPrefs.GetString("level" + 10, "locked"),
		PlayerPrefs.GetString("level" + 11, "locked"),
		PlayerPrefs.GetString("level" + 12, "locked"),
		PlayerPrefs.GetString("level" + 13, "locked"),
		PlayerPrefs.GetString("level" + 14, "locked"),
		PlayerPrefs.GetString("level" + 15, "locked"),
		PlayerPrefs.GetString("level" + 16, "locked"),
		PlayerPrefs.GetString("level" + 17, "locked"),
		PlayerPrefs.GetString("level" + 18, "locked"),
		PlayerPrefs.GetString("level" + 19, "locked"),
		PlayerPrefs.GetString("level" + 20, "locked"),
		PlayerPrefs.GetString("level" + 21, "locked"),
		PlayerPrefs.GetString("level" + 22, "locked"),
		PlayerPrefs.GetString("level" + 23, "locked"),
		PlayerPrefs.GetString("level" + 24, "locked"),
	};
	
	/// <summary>
	/// Star counts are stored as strings, "0" by default and "1" to "3" once won, under
	/// "levelstar1" to "levelstar24". They feed texture names such as "Stars_2".
	/// </summary>
	public static string[]levelStars = new string[24]{
		PlayerPrefs.GetString("levelstar" + 1, "0"),
		PlayerPrefs.GetString("levelstar" + 2, "0"),
		PlayerPrefs.GetString("levelstar" + 3, "0"),
		PlayerPrefs.GetString("levelstar" + 4, "0"),
		PlayerPrefs.GetString("levelstar" + 5, "0"),
		PlayerPrefs.GetString("levelstar" + 6, "0"),
		PlayerPrefs.GetString("levelstar" + 7, "0"),
		PlayerPrefs.GetString("levelstar" + 8, "0"),
		PlayerPrefs.GetString("levelstar" + 9, "0"),
		PlayerPrefs.GetString("levelstar" + 10, "0"),
		PlayerPrefs.GetString("levelstar" + 11, "0"),
		PlayerPrefs.GetString("levelstar" + 12, "0"),
		PlayerPrefs.GetString("levelstar" + 13, "0"),
		PlayerPrefs.GetString("levelstar" + 14, "0"),
		PlayerPrefs.GetString("levelstar" + 15, "0"),
		PlayerPrefs.GetString("levelstar" + 16, "0"),
		PlayerPrefs.GetString("levelstar" + 17, "0"),
		PlayerPrefs.GetString("levelstar" + 18, "0"),
		PlayerPrefs.GetString("levelstar" + 19, "0"),
		PlayerPrefs.GetString("levelstar" + 20, "0"),
		PlayerPrefs.GetString("levelstar" + 21, "0"),
		PlayerPrefs.GetString("levelstar" + 22, "0"),
		PlayerPrefs.GetString("levelstar" + 23, "0"),
		PlayerPrefs.GetString("levelstar" + 24, "0"),
	};
	
	public static int sceneState;
	
	void Start () {
		// totalLevels is 24 only after this Start runs; LevelManager.Win compares against it to
		// detect the last level.
		totalLevels = levels.Length;
		sceneState = 1;
	}
	
	/// <summary>
	/// Levels are numbered from 1, so level 1 reads index 0, and 0 or anything above 24 throws.
	/// </summary>
	public string EstadoNivel(int level){
		return levels[level-1];
	}
	
	public string EstrellasNivel(int level){
		return levelStars[level-1];
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp (KeyCode.Home))
            	Application.Quit();
			// LevelManager sets sceneState to 2 when Escape leaves a level, which stops Escape
			// from quitting here.
			if (sceneState == 1 && Input.GetKeyUp (KeyCode.Escape))
				Application.Quit();
        }
	}
}
