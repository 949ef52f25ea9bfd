/*
 * Turns mouse or touch positions inside a square at the lower left of the screen into a wheel
 * angle in degrees, which RotableGui reads and draws. Each frame the angle first eases toward
 * zero, or is set near plus or minus 180 while RotableGui reports trabado, and then any input
 * inside the square overwrites it.
 */
using UnityEngine;

public class SteeringWheel : MonoBehaviour 
{
	public RotableGui rotableGUIScript;
	public float angle;
	private Vector2 pivotPoint;
	
	public Touch finger;

	public void Update()
	{
		//Creo el punto que es el centro del volante
		pivotPoint = new Vector2(5*Screen.height/16, 5*Screen.height/16);
		
		//Lerp para el caso de que el volante esta trabado
		if(string.IsNullOrEmpty(rotableGUIScript.trabado))
		{
			// The Lerp factor is deltaTime, so at 60 fps about one sixtieth of the angle is
			// removed each frame.
			angle = Mathf.Lerp(angle, 0, 1*Time.deltaTime);
		}
		else{
			if(rotableGUIScript.trabado == "derecha")
			{
				// Starts from -180 every frame rather than from the current angle, so the result
				// stays close to -180.
				angle = Mathf.Lerp(-180, 0, 1*Time.deltaTime);
			}
			if(rotableGUIScript.trabado == "izquierda")
			{
				angle = Mathf.Lerp(180, 0, 1*Time.deltaTime);
			}
		}
		
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			//Si uso el mouse
			if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
			{	
				if(Input.mousePosition.x > 0)
				{
					if(Input.mousePosition.x < 5*Screen.height/8)
					{
						if(Input.mousePosition.y > 0)
						{
							if(Input.mousePosition.y < 5*Screen.height/8)
							{
								// Vector2.Angle is unsigned, 0 to 180, so the side of the center
								// sets the sign: a point straight left of center gives -90.
								if(Input.mousePosition.x < 5*Screen.height/16)
								{
									angle = -Vector2.Angle(new Vector2(0,1), (Input.mousePosition - new Vector3(pivotPoint.x, pivotPoint.y, 0)));
								}	
								else
								{
									angle = Vector2.Angle(new Vector2(0,1), (Input.mousePosition - new Vector3(pivotPoint.x, pivotPoint.y, 0)));
								}				
							}
						}
					}
				}
			}
		}
		else
		{
			//Si uso el touch
			foreach(Touch t in Input.touches)
			{
				if(t.position.x > 0)
				{
					if(t.position.x < 5*Screen.height/8)
					{
						if(t.position.y > 0)
						{
							if(t.position.y < 5*Screen.height/8)
							{
								if(t.position.x < 5*Screen.height/16)
								{
									angle = -Vector2.Angle(new Vector2(0,1), (t.position - pivotPoint));
								}	
								else
								{
									angle = Vector2.Angle(new Vector2(0,1), (t.position - pivotPoint));
								}				
							}
						}
					}
				}
			}
		}
	}
}
