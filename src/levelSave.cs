/*
 * Toggles two saved settings, isEffect and isMusic, when objects named level1 and level2 are
 * clicked, swapping their textures and writing the new value to PlayerPrefs. Start shows both
 * settings on imr and ier; tex needs at least four entries, with index 3 shown for off.
 */
using UnityEngine;
using System.Collections;

public enum  Boton{
	menu,
	repetir,
	siguiente
}

public enum Directions{
	derecha,
	izquierda
}

public class levelSave : MonoBehaviour {
	
	public Texture[] tex;
	public Vector3 clickPos;
	
	public int isMusic;
	public int isEffect;
	public Transform imr;
	public Transform ier;

	public void Start () {
		
		
			// A missing isMusic key counts as on, a missing isEffect key as off.
			isMusic = PlayerPrefs.GetInt("isMusic",1);
		isEffect = PlayerPrefs.GetInt("isEffect");
		
		
		if(isEffect==1){
		imr.renderer.material.SetTexture("_MainTex",tex[0]);
		}
		else{
		imr.renderer.material.SetTexture("_MainTex",tex[3]);
			
			
		}
		if(isMusic==1){
		ier.renderer.material.SetTexture("_MainTex",tex[1]);
		}else{
		ier.renderer.material.SetTexture("_MainTex",tex[3]);
		}
	}
	
	public void Update () {
		menuClick();
	}
	
	public void menuClick(){
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)){
				// Starting by name passes the hit transform as the single argument; transforms
				// with other names do nothing.
				StartCoroutine("HitEffect",hit.transform);
			}
		}
	}
	
	public IEnumerator HitEffect(Transform tr){
		if(tr.name=="level1"){

			if(isEffect==0){
				tr.renderer.material.SetTexture("_MainTex",tex[0]);
				isEffect=1;
				yield return new WaitForSeconds(0.15f);
				
			}else{
				tr.renderer.material.SetTexture("_MainTex",tex[3]);
				isEffect=0;
				yield return new WaitForSeconds(0.15f);
				
			}
			// Saved after the 0.15 second wait, once the coroutine resumes.
			PlayerPrefs.SetInt("isEffect",isEffect);
		}
		
		if(tr.name=="level2"){

			if(isMusic == 0){
				tr.renderer.material.SetTexture("_MainTex",tex[1]);
				isMusic = 1;
				yield return new WaitForSeconds(0.15f);
				
			}else{
				tr.renderer.material.SetTexture("_MainTex",tex[3]);
				isMusic = 0;
				yield return new WaitForSeconds(0.15f);
			}		
			PlayerPrefs.SetInt("isMusic",isMusic);
		}

	}
}
