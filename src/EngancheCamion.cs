/*
 * Tracks whether the truck hitch may couple to the trailer hitch. While the two tagged triggers
 * overlap it shows the couple button, and coupling links the ConfigurableJoint to the
 * engancheCamion rigidbody.
 */
using UnityEngine;

[System.Serializable]
public class EngancheCamion : MonoBehaviour {

	public bool permitirEnganchar;
	public bool enganchado;
	
	public GUITexture guiEnganche;
	public Texture2D texturaEnganchar;
	public Texture2D texturatDesenganchar;
	
	public ConfigurableJoint cfgJoint;
	public Rigidbody engancheCamion;

	void Start () {
		guiEnganche.enabled = false;	
	}
	
	void OnTriggerStay(Collider other) {
		if (collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && enganchado == false){
			guiEnganche.enabled = true;
			guiEnganche.texture = texturaEnganchar;
			permitirEnganchar = true;
		}
		
	}
	
	void OnTriggerExit(Collider other) {
		if (collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && enganchado == false)
			guiEnganche.enabled = false;
		// Only hiding the button depends on the tag check; permission is cleared on every trigger
		// exit.
		permitirEnganchar = false;
	}
	
	public void Enganchar (){
		enganchado = true;
		cfgJoint.connectedBody = engancheCamion;
		guiEnganche.texture = texturatDesenganchar;
	}
	
	/// <summary>
	/// The button texture is not reset here; OnTriggerStay restores it on the next step while the
	/// hitches still touch.
	/// </summary>
	public void Desenganchar (){
		enganchado = false;
		cfgJoint.connectedBody = null;
	}
	
	
}
