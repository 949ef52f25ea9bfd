/*
 * Turns on-screen arrows into camera rotation. Every frame the button fades to alpha 0.2. While it
 * is held, it brightens to 0.35 and spins cameraTarget about its Y axis at 90 degrees per second,
 * positive for izquierda and negative for derecha.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour {
	public Transform cameraTarget;
	public Directions direction;
	
	// Update is called once per frame
	void Update () {
				
		Color color = guiTexture.color;
		color.a = 0.2f;
		guiTexture.color = color;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch touch in Input.touches)
			{
				// Any touch phase counts here, so holding keeps turning, and each finger on the
				// button adds its own rotation.
				if (guiTexture.HitTest(touch.position))
				{
					color = guiTexture.color;
					color.a = 0.35f;
					guiTexture.color = color;
					if (direction == Directions.izquierda)
						cameraTarget.Rotate (0, 90 * Time.deltaTime, 0);
					
					if (direction == Directions.derecha)
						cameraTarget.Rotate (0, (90 * Time.deltaTime)*-1, 0);
				}
			}			
		}else
		{
			if (Input.GetMouseButton (0) && guiTexture.HitTest(Input.mousePosition))
			{
				color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				if (direction == Directions.izquierda)
					cameraTarget.Rotate (0, 90 * Time.deltaTime, 0);
				
				if (direction == Directions.derecha)
						cameraTarget.Rotate (0, (90 * Time.deltaTime)*-1, 0);
			}	
		}
	}
}
