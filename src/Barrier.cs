/*
 * Loops a barrier tube between its up and down animations, holding each pose for timeUp or
 * timeDown seconds, and stops the animation once the shared LevelManager.gameEnded flag is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Barrier : MonoBehaviour {
	
	public GameObject barrierTube;
	
	public int timeUp = 5;
	public int timeDown = 5;
	
	private bool waiting;
	
	private string barrierState = "down";
	
	private bool gameEnded;
	
	
	// Update is called once per frame
	void Update () {
		// Each coroutine flips barrierState and sets waiting before it yields, so only one runs at
		// a time and the next one plays the opposite animation.
		if(barrierState == "down" && !waiting && LevelManager.gameEnded == false)
			StartCoroutine(BarrierUp());
		if(barrierState == "up" && !waiting && LevelManager.gameEnded == false)
			StartCoroutine(BarrierDown());
		if(LevelManager.gameEnded == true)
			barrierTube.animation.Stop();
	}
	
	
	IEnumerator BarrierUp(){
		barrierTube.animation.Play("BarrierUp");
		waiting = true;
		barrierState = "up";
		
		yield return new WaitForSeconds(timeUp);
		
		waiting = false;
	}
	
	IEnumerator BarrierDown(){
		barrierTube.animation.Play("BarrierDown");
		waiting = true;
		barrierState = "down";
		
		yield return new WaitForSeconds(timeDown);
		
		waiting = false;
	}
	
}
