using UnityEngine;

/// <summary>
/// Accelerator pedal. forward is 1 only on a frame where a touch, mouse press or W key is on it,
/// otherwise 0.
/// </summary>
public class PedalAcelerador : MonoBehaviour {

	public int  forward;
	
	public void Update () 
	{	
		// This is cleared every frame, so the pedal acts only while it is held down.
		forward = 0;
		
		//Obtengo los colores del GUITexture
		Color c = guiTexture.color;
		
		//Le asigno la transparencia
		c.a = 0.2f;
		
		//Coloco el color en el GUITexture
		guiTexture.color = c;
		
		//Obtengo el touch en movil, el mouse en otras plataformas
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach(Touch t in Input.touches)
			{
				// Any touch over the pedal counts, so it works alongside a finger on the wheel.
				if(guiTexture.HitTest(t.position))
				{
					c.a = 0.35f;
					guiTexture.color = c;
					
					forward = 1;
				}
			}
		}
		else
		{
			if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
			{
				c.a = 0.35f;
				guiTexture.color = c;
				
				forward = 1;
			}
			
			if(Input.GetKey(KeyCode.W))
			{
				c.a = 0.35f;
				guiTexture.color = c;
				
				forward = 1;
			}
		}
	}
}
