/*
 * When the trailer hits any collider not named Acoplado or Ground, and the game has not ended,
 * plays the crash clip and ends the level with a message.
 */
using UnityEngine;

public class Trailer : MonoBehaviour 
{
	private LevelManager levelManager;
	public AudioClip CrashSound;
		
	public void Start()
	{
		levelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent(typeof(LevelManager)) as LevelManager;
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		if((collision.collider.name != "Acoplado") && (collision.collider.name != "Ground"))
		{
			if(!LevelManager.gameEnded)
			{	
				audio.PlayOneShot(CrashSound);
				// The message is chosen from the system language.
				if(Application.systemLanguage.ToString() == "Chinese")
				{
					levelManager.GameOver("你 撞 车 了 ， 重 新 开 始 吧 ！");
				}
				else
				{
					levelManager.GameOver("Oh no, you have crashed!");
				}
			}
		}
	}
}
