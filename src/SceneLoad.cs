/*
 * Starts a coroutine at Start that waits time whole seconds and then loads the scene named by
 * sceneName.
 */
using UnityEngine;
using System.Collections;

public class SceneLoad : MonoBehaviour 
{
	public int time;
	public string sceneName;
	
	public void Start()
	{
		StartCoroutine(LoadScene(sceneName, time));
	}
	
	/// <summary>
	/// Loads sceneName after time seconds.
	/// </summary>
	public IEnumerator LoadScene(string sceneName, int time)
	{
		yield return new WaitForSeconds(time);
		Application.LoadLevel(sceneName);
	}
}
