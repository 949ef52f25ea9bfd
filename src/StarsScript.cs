/*
 * Places the attached GUITexture once at Start, with its inset derived from the screen width and
 * height at that moment.
 */
using UnityEngine;

public class StarsScript : MonoBehaviour 
{
	public float m_fScaleWidth, m_fScaleHeight;
	
	public void Start () 
	{
		m_fScaleWidth = Screen.width;
		m_fScaleHeight = Screen.height;
		guiTexture.pixelInset = new Rect(-m_fScaleWidth/2.2f, 3*m_fScaleHeight/16-m_fScaleWidth/30, m_fScaleWidth/12, m_fScaleWidth/40);	
	}
	
	public void Update () 
	{
		
	}
}
