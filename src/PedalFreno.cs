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
		
		//Contiene el valor decimal del color del pedal. Se usa para aumentar la transparencia
		float a = 0.2f;
		
		//Obtengo los colores del GUITexture
		Color c = guiTexture.color;
		
		//Le asigno a la variable a, a.
		c.a = a;
		
		//Coloco el color en el GUITexture
		guiTexture.color = c;
		
		//Obtengo el touch en movil, el mouse en otras plataformas
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach(Touch t in Input.touches)
			{
				if(guiTexture.HitTest(t.position))
				{
					float a2 = 0.35f;
					Color c2 = guiTexture.color;
					c2.a = a2;
					guiTexture.color = c2;
					
					brake = 1;
				}
			}
		}
		else
		{
			if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
			{
				float a2 = 0.35f;
				Color c2 = guiTexture.color;
				c2.a = a2;
				guiTexture.color = c2;
				
				brake = 1;
			}
			
			if(Input.GetKey(KeyCode.S))
			{
				float a3 = 0.35f;
				Color c3 = guiTexture.color;
				c3.a = a3;
				guiTexture.color = c3;
				
				brake = 1;
			}
		}
	}
}
