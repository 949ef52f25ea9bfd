using UnityEngine;

public enum AlignmentScreenpoint
{
    TopLeft,
    TopMiddle,
    TopRight,
    LeftMiddle,
    RightMiddle,
    BottomLeft,
    BottomMiddle,
    BottomRight
}

/// <summary>
/// Draws the wheel texture rotated to match the SteeringWheel angle, and reports a wrap of more
/// than 180 degrees as trabado.
/// </summary>
public class RotableGui : MonoBehaviour 
{
	private Rect rect;
	private Vector2 pos;
	
	public SteeringWheel steeringWheelScript;
    public Texture2D texture;
    public Color color = Color.white;
    public float angle = 0.0f;
    public Vector2 size;
    public AlignmentScreenpoint ScreenpointToAlign = AlignmentScreenpoint.TopLeft;
    public Vector2 relativePosition;
    private Vector2 pivot;
	
	public string trabado = string.Empty;
	
    public void Start()
    {
        // The wheel is sized from screen height only. At a height of 800 the size is 400 and the
        // offset is (250, -250).
        pos = new Vector2(Screen.height / 2, Screen.height / 2); 
        relativePosition = new Vector2(5 * Screen.height / 16 , -5 * Screen.height / 16); 
        size = new Vector2(Screen.height / 2 , Screen.height / 2); 
        UpdateSettings();
    }

	/// <summary>
	/// Call this again if the screen size or alignment changes, because rect and pivot are only
	/// recalculated here.
	/// </summary>
	public void UpdateSettings()
	{
	
	    Vector2 screenpoint = new Vector2(0, 0);
	
	    switch (ScreenpointToAlign)
	    {
	        case AlignmentScreenpoint.TopLeft:
	            screenpoint = new Vector2(0, 0);
	            break;
	        case AlignmentScreenpoint.TopMiddle:
	            screenpoint = new Vector2(Screen.width / 2, 0);
	            break;
	        case AlignmentScreenpoint.TopRight:
	            screenpoint = new Vector2(Screen.width, 0);
	            break;
	        case AlignmentScreenpoint.LeftMiddle:
	            screenpoint = new Vector2(0, Screen.height / 2);
	            break;
	        case AlignmentScreenpoint.RightMiddle:
	            screenpoint = new Vector2(Screen.width, Screen.height / 2);
	            break;
	        case AlignmentScreenpoint.BottomLeft:
	            screenpoint = new Vector2(0, Screen.height);
	            break;
	        case AlignmentScreenpoint.BottomMiddle:
	            screenpoint = new Vector2(Screen.width / 2, Screen.height);
	            break;
	        case AlignmentScreenpoint.BottomRight:
	            screenpoint = new Vector2(Screen.width, Screen.height);
	            break;
	    }
	
	    pos = screenpoint + relativePosition;
	
	    // pos becomes the centre of rect, so pivot is the same point as pos.
	    rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
	
	    pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	
	}
	   
	public void OnGUI()
    {
	
		//Angulo anterior
		float previousAngle = this.angle;
		
		//Angulo actual
		this.angle = -steeringWheelScript.angle;
			
		//En el caso de que el angulo baje mas de 180 respecto del anterior
		trabado = null;
		// A jump of more than 180 degrees between frames means the angle wrapped past the bottom.
		// The previous angle is kept and the wheel is marked as stuck.
		if(previousAngle - this.angle > 180)
		{
			//se lo define como trabado a la derecha
			trabado = "derecha";
			//se le asigna al angulo el valor anterior
			this.angle = previousAngle;
		}
		//En el caso de que el angulo suba mas de 180 respecto del anterior
		if(this.angle - previousAngle > 180)
		{
			trabado = "izquierda";
			this.angle = previousAngle;
		}
		
		
		// This recalculates every frame in the editor only, so layout tweaks show up live.
		if(Application.isEditor)
        UpdateSettings();
		
		//Obtengo los valores de la matriz de GUI
		Matrix4x4 matrixBackup = GUI.matrix;	
		
		//Rotación de la GUI alrededor de su centro
		GUIUtility.RotateAroundPivot(-this.angle, pivot);
	    
		//Coloco el color
		GUI.color = color;
	    
		//Dibujo la textura
		GUI.DrawTexture(rect , texture);
		
		//Regreso los valores de la matriz a los guardados
		GUI.matrix = matrixBackup;
		
    }
}
