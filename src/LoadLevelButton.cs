/*
 * Shows one level-select button whose texture and stars come from GameManager's saved state. On a
 * new touch or left click, it opens that level through the loading scene if the level is unlocked.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelButton : MonoBehaviour {
	
	
	public int levelToLoad;
	public bool nivelDesbloqueado;
	
	private GameManager gameManagerScript;
	
	private GUITexture levelStars;
	
	public float m_fScaleWidth;
	public float m_fScaleHeight;
	
	// Use this for initialization
	void Start () {
		
		m_fScaleWidth 	= Screen.width;
		m_fScaleHeight 	= Screen.height;

		// Size and position scale with the screen: at 1280 by 720 the inset starts near -582, 135
		// and is about 107 pixels square.
		guiTexture.pixelInset = new Rect(-m_fScaleWidth / 2.2f,  3*m_fScaleHeight/16, m_fScaleWidth/12, m_fScaleWidth/12);
		
		gameManagerScript = GameObject.FindWithTag("GameManager").GetComponent("GameManager") as GameManager;
		
		// A state other than "unlocked" or "locked" leaves nivelDesbloqueado at its inspector
		// value.
		if(gameManagerScript.EstadoNivel(levelToLoad) == "unlocked")
			nivelDesbloqueado = true;
		if(gameManagerScript.EstadoNivel(levelToLoad) == "locked")
			nivelDesbloqueado = false;
		
		// GetComponentsInChildren also lists this object's own GUITexture, so index 1 is used as
		// the star display.
		levelStars = this.gameObject.GetComponentsInChildren(typeof(GUITexture))[1] as GUITexture;
		
		if(nivelDesbloqueado){
		guiTexture.texture = Resources.Load("BotonLevel" + levelToLoad) as Texture;
		levelStars.texture = Resources.Load("Stars_" + gameManagerScript.EstrellasNivel(levelToLoad)) as Texture;
		}else{
		guiTexture.texture = Resources.Load("BotonLevelCandado") as Texture;
		levelStars.texture = Resources.Load("Stars_0") as Texture;
		}
		
	}

	// Update is called once per frame
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{

			foreach(Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && nivelDesbloqueado)
				{
					CargarNivel(levelToLoad.ToString());
				}
			}			
		}else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest(Input.mousePosition) && nivelDesbloqueado)
			{
					CargarNivel(levelToLoad.ToString());
			}	
		}
	}
	
	public void CargarNivel(string levelToLoad){
		
		// Level 5 becomes "level_5", which LevelManager.LevelId later splits back into 5.
		string level = "level_" + levelToLoad;
		
		GameManager.levelToLoad = level;
		Application.LoadLevel("loading");
		
	}
}
