using UnityEngine;

/// <summary>
/// Brake pedal with the same rules as the accelerator. brake is 1 only on frames where it is
/// pressed.
/// </summary>
public class PedalFreno : MonoBehaviour 
{
	public int brake;
	
	public void Update() {
		
		// This is reset every frame before the input checks, so releasing the pedal drops brake to
		// 0.
		brake = 0;
		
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
				if(guiTexture.HitTest(t.position))
				{
					c.a = 0.35f;
					guiTexture.color = c;
					
					brake = 1;
				}
			}
		}
		else
		{
			if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
			{
				c.a = 0.35f;
				guiTexture.color = c;
				
				brake = 1;
			}
			
			if(Input.GetKey(KeyCode.S))
			{
				c.a = 0.35f;
				guiTexture.color = c;
				
				brake = 1;
			}
		}
	}
}
