/*
 * Works as an on-screen couple/uncouple button. A new touch or a left click on its GUITexture
 * toggles the trailer joint through EngancheCamion, copies the result into
 * CamionManejo.AttachedTrailer, and switches SmoothFollow between its close and far camera.
 */
using UnityEngine;

[System.Serializable]
public class BotonEngancharDesenganchar : MonoBehaviour {

	public SmoothFollow smoothFollow;
	public CamionManejo truckScript;
	public EngancheCamion engancheAcopladoScript;
	
	
	float newCameraPosition;
	float newCameraPivotPosition;

	/// <summary>
	/// The truck starts uncoupled, so the camera starts close.
	/// </summary>
	void Start () {
		NearCamera();
	}

	void Update () {
		//Boton para Enganchar
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			foreach(Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
				// Uncoupling needs no permission; coupling happens only while EngancheCamion
				// reports that the trailer hitch is inside its trigger.
				if(engancheAcopladoScript.enganchado == true)
					{
						truckScript.AttachedTrailer = false;
						engancheAcopladoScript.Desenganchar();
						NearCamera();
					}
				else
					{
						if(engancheAcopladoScript.permitirEnganchar == true)
						{
							truckScript.AttachedTrailer = true;
							engancheAcopladoScript.Enganchar();
							FarCamera();
						}
					}
				}
			}			
		}else
		{
			if (Input.GetMouseButtonDown (0) && guiTexture.HitTest(Input.mousePosition))
			{
				if(engancheAcopladoScript.enganchado == true)
					{
						truckScript.AttachedTrailer = false;
						engancheAcopladoScript.Desenganchar();
						NearCamera();
					}
				else
					{
						if(engancheAcopladoScript.permitirEnganchar == true)
						{
							truckScript.AttachedTrailer = true;
							engancheAcopladoScript.Enganchar();
							FarCamera();
						}
					}
			}	
		}
	}
	
	/// <summary>
	/// The far view is used while towing and the near view otherwise.
	/// </summary>
	public void FarCamera () {		
		smoothFollow.closeCamera = false;		
	}
	
	public void NearCamera () {
		smoothFollow.closeCamera = true;
	}

}
