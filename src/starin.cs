/*
 * Each frame sizes the attached GUITexture to one sixth by one twentieth of the current screen
 * width.
 */
using UnityEngine;

public class starin : MonoBehaviour 
{
	public float m_fScaleWidth, m_fScaleHeight;
	public void Start () 
	{

		
	}
	
	public void Update () 
	{
		m_fScaleWidth = Screen.width;
		m_fScaleHeight = Screen.height;
		guiTexture.pixelInset = new Rect(-m_fScaleWidth/2.2f, 3*m_fScaleHeight/16-m_fScaleWidth/30, m_fScaleWidth/6, m_fScaleWidth/20);
	
	}
}
