// Tests play the game through the example's scenes and commands, with progress in a file of their own.
// The engine's state is static, so they run one at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "truck-parking-tests.txt");
		File.Delete(prefs);
		PlayerPrefs.path = prefs;
		for (int i = 0; i < GameManager.levels.Length; i++)
		{
			GameManager.levels[i] = i == 0 ? "unlocked" : "locked";
			GameManager.levelStars[i] = "0";
		}
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.systemLanguage = SystemLanguage.English;
		Application.quitting = false;
		Input.mouseHeld[0] = false;
		Input.keysHeld.Clear();
		Input.touches = new Touch[0];
		Program.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Command(line);
	}

	// Level n from the menu, its button unlocked as saved progress would leave it, after its first frame.
	protected static void Level(int n)
	{
		GameManager.levels[n - 1] = "unlocked";
		Do("wait 3", "click " + (60 + (n - 1) % 6 * 120) + " " + (640 - (n - 1) / 6 * 120), "frames 1");
		Assert.Equal("level_" + n, Application.loadedLevelName);
	}

	protected static T Get<T>(string name) where T : Component
	{
		GameObject found = GameObject.Find(name);
		return found == null ? null : found.GetComponent<T>();
	}

	protected static string Texture(string name) { return Get<GUITexture>(name).texture.name; }
	protected static string Text(string name) { return Get<GUIText>(name).text; }
	protected static float Motor() { return Get<WheelCollider>("MiddleLeftWheel").motorTorque; }
}
