/*
 * Handles the result-screen buttons. On a new touch or left click, tipoBoton picks between loading
 * the main menu, reloading the current scene, or going through the loading scene to the next
 * level.
 */
using UnityEngine;

[System.Serializable]
public class BotonesResultado : MonoBehaviour {
	
	public Boton tipoBoton;
	
	// Update is called once per frame
	void Update () {
		//Boton para Volver al menu principal
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					if(tipoBoton == Boton.menu)
						Application.LoadLevel("main_menu");		
					
					if(tipoBoton == Boton.repetir)
					{
						// gameEnded is static, so it survives the scene load and is cleared here
						// before the level restarts.
						LevelManager.gameEnded = false;
						Application.LoadLevel(Application.loadedLevelName);
					}
					
					if(tipoBoton == Boton.siguiente)
					{
						LevelManager.gameEnded = false;
						// LevelManager.Win sets nextLevel, so after winning level 3 this stores
						// "level_4" for the loading scene to open.
						GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
						Application.LoadLevel("loading");
					}
				}
			}			
		}else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest(Input.mousePosition))
			{
				if(tipoBoton == Boton.menu)
					Application.LoadLevel("main_menu");
				
				if(tipoBoton == Boton.repetir)
					{
						LevelManager.gameEnded = false;
						Application.LoadLevel(Application.loadedLevelName);
					}
				
				if(tipoBoton == Boton.siguiente)
				{
					LevelManager.gameEnded = false;
					GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
					Application.LoadLevel("loading");
				}
			}	
		}
	}	
}
