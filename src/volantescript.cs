/*
 * Each frame sizes the attached GUITexture as a square one eighth of the current screen width.
 */
using UnityEngine;

public class volantescript : MonoBehaviour 
{
	public float m_fScaleWidth, m_fScaleHeight;
	public void Start () 
	{

		
	}
	
	public void Update () 
	{
		m_fScaleWidth = Screen.width;
		m_fScaleHeight = Screen.height;
		guiTexture.pixelInset = new Rect(m_fScaleWidth/2.2f, 3*m_fScaleHeight/16-m_fScaleWidth/30, m_fScaleWidth/8, m_fScaleWidth/8);
		

	}
}
