// The host's part: starts at the splash scene, turns typed lines into input and physics reports, and
// runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	// Trigger contacts that last: the first object's scripts get OnTriggerStay with the second's collider each frame.
	static List<(GameObject, Collider)> stays = new List<(GameObject, Collider)>();

	public static void Main()
	{
		// Start queues the splash scene and runs one frame, so the scene exists before the first
		// typed line is handled.
		Start();
		string line;
		// Reading stops once the game has quit, when input ends (ReadLine gives null), or on a
		// line that trims to quit; Quit then saves the settings.
		while (!Application.quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
		Application.Quit();
	}

	public static void Start()
	{
		// With the invariant culture, Number parses "0.5" and the printed vectors and floats use a
		// dot on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		stays.Clear();
		Application.sceneBuilder = Scenes.Build;
		// LoadLevel only records the name. The frame below runs on the current scene and builds
		// splash at its end, and the splash scripts get Start in the following frame.
		Application.LoadLevel("splash");
		Application.Frame();
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try
		{
			switch (w[0])
			{
				case "frames": Frames(int.Parse(w[1])); break;
				// Seconds become frames at the fixed deltaTime of 0.02. For example, wait 2 gives
				// 100 frames, but wait 0.01 gives Math.Round(0.5), which rounds to even, so 0
				// frames.
				case "wait": Frames((int)Math.Round(Number(w[1]) / Time.deltaTime)); break;
				case "point": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
				case "press": Hold(w[1], true); break;
				case "release": Hold(w[1], false); break;
				case "click":
					Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
					// The press lasts one frame, so GetMouseButtonDown is true in it. The frame
					// after the release clears the held state that the next Down check compares
					// against.
					Hold("mouse", true);
					Frames(1);
					Hold("mouse", false);
					Frames(1);
					break;
				case "touch":
					// A first touch begins, and a touch while one exists replaces it as Moved. The
					// frame's end turns either into Stationary.
					TouchPhase phase = Input.touches.Length == 0 ? TouchPhase.Began : TouchPhase.Moved;
					Input.touches = new[] { new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = phase } };
					break;
				case "lift": Input.touches = Input.touches.Select(t => new Touch { position = t.position, phase = TouchPhase.Ended }).ToArray(); break;
				case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1], true); break;
				case "language": Application.systemLanguage = Enum.Parse<SystemLanguage>(w[1], true); break;
				// No OnTriggerEnter is sent. The same pair can be added twice, and it then gets
				// OnTriggerStay twice a frame.
				case "enter": stays.Add((Find(w[1]), Find(w[2]).GetComponent<Collider>())); break;
				case "exit":
					// Matching is by names, so every copy of the pair goes. OnTriggerExit is sent
					// even if the pair was never entered.
					stays.RemoveAll(s => s.Item1.name == w[1] && s.Item2.name == w[2]);
					Find(w[1]).SendMessage("OnTriggerExit", Find(w[2]).GetComponent<Collider>());
					break;
				case "crash": Find(w[1]).SendMessage("OnCollisionEnter", new Collision { collider = Find(w[2]).GetComponent<Collider>() }); break;
				case "speed": Find("Camion").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, Number(w[1])); break;
				case "rpm":
					// Only wheel colliders under the truck are set, so the trailer's wheels keep
					// their rpm; slip below reaches every active wheel collider.
					foreach (WheelCollider wheel in Find("Camion").GetComponentsInChildren(typeof(WheelCollider)))
						wheel.rpm = Number(w[1]);
					break;
				case "slip":
					foreach (WheelCollider wheel in Object.FindObjectsOfType(typeof(WheelCollider)))
						wheel.sidewaysSlip = Number(w[1]);
					break;
				case "show": Show(); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Parse errors, unknown enum names, objects Find cannot see and missing words land
			// here; the line is reported and the loop goes on.
			Console.WriteLine("cannot do '" + line + "': " + e.Message);
		}
	}

	static float Number(string text)
	{
		return float.Parse(text);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	static void Hold(string key, bool held)
	{
		// mouse means button 0. Other names parse to a KeyCode ignoring case, so press w holds
		// KeyCode.W.
		if (key == "mouse")
			Input.mouseHeld[0] = held;
		else if (held)
			Input.keysHeld.Add(Enum.Parse<KeyCode>(key, true));
		else
			Input.keysHeld.Remove(Enum.Parse<KeyCode>(key, true));
	}

	// Each frame, then the trigger contacts of the objects still in the scene.
	static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitting; i++)
		{
			Application.Frame();
			// A contact is dropped once its first object is no longer the active object Find
			// returns for its name, as after a scene load or deactivation.
			stays.RemoveAll(s => GameObject.Find(s.Item1.name) != s.Item1);
			foreach ((GameObject a, Collider b) in stays.ToList())
				a.SendMessage("OnTriggerStay", b);
		}
	}

	// What a player sees and the physics receives, object by object.
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		// Only components on active objects are listed. The chain takes the first case a component
		// matches, so a disabled GUITexture, an Animation that is not playing or a plain Collider
		// prints nothing.
		foreach (Component c in Object.FindObjectsOfType(typeof(Component)))
		{
			string seen =
				c is GUIText label ? "text \"" + label.text + "\"" :
				c is GUITexture gui && gui.enabled ? "texture " + gui.texture?.name + ", alpha " + gui.color.a + ", at " + gui.GetScreenRect() :
				c is Renderer renderer ? "texture " + renderer.material.mainTexture?.name :
				c is WheelCollider wheel ? "motor " + wheel.motorTorque + ", brake " + wheel.brakeTorque + ", steer " + wheel.steerAngle :
				c is Animation animation && animation.playing != null ? "playing " + animation.playing :
				c is Camera ? "camera at " + c.transform.position :
				c is AudioSource audio ? "pitch " + audio.pitch :
				c is RotableGui steering ? "wheel at " + steering.angle + " degrees " + steering.trabado :
				null;
			if (seen != null)
				Console.WriteLine("  " + c.name + ": " + seen);
		}
	}
}
