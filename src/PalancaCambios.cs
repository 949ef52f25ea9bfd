using UnityEngine;

/// <summary>
/// Forward/reverse lever. On mobile a touch toggles it only when it ends over the lever; on other
/// platforms the toggle happens on mouse-down.
/// </summary>
public class PalancaCambios : MonoBehaviour 
{
	public Texture2D texturaForward, texturaReverse;
	public GUITexture gTexture;
	public bool palancaReversa;
	
	public void Start()
	{
		
	}
	
	public void Update() 
	{
		//Obtengo el touch en movil, el mouse en otras plataformas
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{	
			foreach(Touch t in Input.touches)
			{
				// Requiring TouchPhase.Ended means a held finger toggles once rather than every
				// frame.
				if(gTexture.HitTest(t.position) && t.phase == TouchPhase.Ended)
				{
					//Si la palanca esta en reversa... 
					if(palancaReversa)
					{
						//... entonces la cambio a forward
						palancaReversa = false;
						gTexture.texture = texturaForward;
					}
					else
					{
						//... sino la cambio a reversa
						palancaReversa = true;
						gTexture.texture = texturaReverse;
					}
				}
			}
		}
		else if(Input.GetMouseButtonDown(0) && gTexture.HitTest(Input.mousePosition))
		{
			//Si la palanca esta en reversa... 
			if(palancaReversa)
			{
				//... entonces la cambio a forward
				palancaReversa = false;
				gTexture.texture = texturaForward;
			}
			else
			{
				//... sino la cambio a reversa
				palancaReversa = true;
				gTexture.texture = texturaReverse;
			}
		}
	}
}
