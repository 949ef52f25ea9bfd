/*
 * Runs one level's clock and outcome. A once-per-second Clock counts time down to a timeout
 * GameOver, and CamionManejo calls Win or GameOver. Both stop the clock, swap the controls for the
 * results GUI, and set the static gameEnded flag that other scripts poll. Win also saves stars and
 * unlocks the next level through GameManager and PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class LevelManager : MonoBehaviour {
	
	//TIEMPO
	public int time = 30;
	public int timeFor3Stars;
	public int timeFor2Stars;
	
	//WIN CONDITIONS
	public bool requireTrailerToWin;
	
	//GameObjects
	public GameObject GUIGameControls;
	public GameObject GUIResults;
	public GameObject GUIButtonNextLevel;
	
	public CamionManejo camionManejo;
	public GUIText TimerLabel;
	public GUIText GUITask;
	
	//Resultados
	public GUITexture starsResult;
	public GUIText resultLabel;
	
	public static bool gameEnded;
	public static int nextLevel;
	
	
	public static int Level;
	
	// Use this for initialization
	void Start () {
	InvokeRepeating("Clock", 1.0f, 1.0f);
	
	// gameEnded is static, so it must be cleared for each new level.
	gameEnded = false;
	}
	
	public void Win(){
		
		StopClock();
		
		GUIGameControls.SetActive(false);
		GUIResults.SetActive(true);
		
		// The level number comes from the scene name, so "level_7" gives 7 and nextLevel becomes
		// 8.
		int actualLevel = int.Parse (LevelId(Application.loadedLevelName));
		
		nextLevel = actualLevel+1;
		
		gameEnded = true;
		
		// Stars depend on the seconds left. With timeFor3Stars at 20 and timeFor2Stars at 10,
		// finishing with 15 left gives 2 stars.
		if(time >= timeFor3Stars){
			GameManager.levelStars[actualLevel-1] = "3";
			PlayerPrefs.SetString("levelstar" + actualLevel, "3"); PlayerPrefs.Save();
			starsResult.texture = Resources.Load("Stars_3") as Texture;
			if(Application.systemLanguage.ToString() == "Chinese"){
				resultLabel.text = "太 棒 了 ！";
			}else{
				resultLabel.text = "Excellent!";
			}
		}else if(time >= timeFor2Stars){
			GameManager.levelStars[actualLevel-1] = "2";
			PlayerPrefs.SetString("levelstar" + actualLevel, "2"); PlayerPrefs.Save();
			starsResult.texture = Resources.Load("Stars_2") as Texture;
			if(Application.systemLanguage.ToString() == "Chinese"){
				resultLabel.text = "还 不 赖 ！";
			}else{
				resultLabel.text = "Good job!";
			}
		}else{
			GameManager.levelStars[actualLevel-1] = "1";
			PlayerPrefs.SetString("levelstar" + actualLevel , "1"); PlayerPrefs.Save();
			starsResult.texture = Resources.Load("Stars_1") as Texture;
			if(Application.systemLanguage.ToString() == "Chinese"){
				resultLabel.text = "加 油 哦 ~";
			}else{
				resultLabel.text = "Could be better...";
			}
		}
		
		
		
		// nextLevel-1 is the level just won, so winning level 24 of 24 takes the last-level
		// branch. Otherwise index nextLevel-1 is level nextLevel, which gets unlocked.
		if ((nextLevel - 1) != GameManager.totalLevels){ 
			GameManager.levels[nextLevel-1] = "unlocked";
			PlayerPrefs.SetString("level" + (nextLevel), "unlocked");PlayerPrefs.Save();
			
		}else{
				if(Application.systemLanguage.ToString() == "Chinese"){
					resultLabel.text = "你 解 锁 了 所 有 关 卡 ！";
				}else{
					resultLabel.text = "You've unlocked all levels!";
				}
				GUIButtonNextLevel.SetActive(false);
		}
	}
	
	void Update(){
		
		// Rewritten every frame, so the task text follows the trailer coupling as it changes.
		if (requireTrailerToWin == true && camionManejo.AttachedTrailer == false)
			{
				if(Application.systemLanguage.ToString() == "Chinese"){
					GUITask.text = "任 务 ： 连 接 拖 车";
				}else{
					GUITask.text = "Task: Link your truck to the Trailer";	
				}
			}
			
			else
			{
				if(Application.systemLanguage.ToString() == "Chinese"){
					GUITask.text = "任 务 ： 开 到 指 定 的 停 车 区 域";
				}else{
					GUITask.text = "Task: Drive your truck to the parking zone";
				}
			}
		
		if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp (KeyCode.Home))
				Application.Quit();
			if (Input.GetKeyUp (KeyCode.Escape)){
				Application.LoadLevel("main_menu");
				GameManager.sceneState = 2;
				}
        }
	}
	
	public void GameOver(string reason) {
		
		
		resultLabel.text = reason;
		
		StopClock();
		
		GUIGameControls.SetActive(false);
		GUIResults.SetActive(true);		
		
		// A lost level offers no next-level button.
		GUIButtonNextLevel.SetActive(false);
		
		gameEnded = true;
	}
	
	 void Clock() {
		 
		time--;
		TimerLabel.text = time.ToString();
 
		// Clock first runs after one second, so a time of 30 shows 29 first and times out on the
		// thirtieth call.
		if (time <= 0) {
				
			StopClock();
			if(Application.systemLanguage.ToString() == "Chinese"){
				GameOver("时 间 到 ！");
			}else{
				GameOver("Time Out!");
			}
			
		}
	}
 
	public void StartClock() {
		InvokeRepeating("Clock", 1.0f, 1.0f);
	}
 
	void StopClock() {
		CancelInvoke("Clock");
	}
	
	public string LevelId(string name){
		string[] nameSplited;
		// Splits on the underscore; a name without one throws on the index.
		nameSplited = name.Split('_');
		return nameSplited[1];
	}
}
