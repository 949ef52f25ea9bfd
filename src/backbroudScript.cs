/*
 * Each frame sets the attached GUITexture's inset from the current screen size, sized to half the
 * screen width and height.
 */
using UnityEngine;

public class backbroudScript : MonoBehaviour 
{
	public float m_fScaleWidth, m_fScaleHeight;
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		m_fScaleWidth = Screen.width;
		m_fScaleHeight = Screen.height;
		guiTexture.pixelInset = new Rect(-m_fScaleWidth/2.2f, 3*m_fScaleHeight/16-m_fScaleWidth/30, m_fScaleWidth/2, m_fScaleHeight/2);
	}
}
