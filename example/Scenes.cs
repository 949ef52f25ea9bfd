// The game's scenes, built in code in place of the engine's scene files.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Application.Frame calls this after clearing the scene. Any name besides the three below is
	/// read as level_ plus a number, so level_3 builds Level(3).
	/// </summary>
	public static void Build(string name)
	{
		if (name == "splash")
			Splash();
		else if (name == "main_menu")
			MainMenu();
		else if (name == "loading")
			Make("Loading").AddComponent<LoadLevel>();
		else
			Level(int.Parse(name.Substring("level_".Length)));
	}

	static void Splash()
	{
		SceneLoad load = Make("Splash").AddComponent<SceneLoad>();
		// Splash holds only a SceneLoad, given a time of 2 and main_menu as the scene it names.
		load.time = 2;
		load.sceneName = "main_menu";
	}

	static void MainMenu()
	{
		GameObject manager = Make("GameManager");
		// The tag lets FindWithTag("GameManager") reach this object.
		manager.tag = "GameManager";
		manager.AddComponent<GameManager>();
		// The stub camera maps one world unit to one pixel and puts the screen centre (600, 400)
		// on itself. With this placement, screen point (x, y) casts its ray from world (x, y, -10)
		// straight ahead along z.
		MainCamera().transform.localPosition = new Vector3(600, 400, -10);

		// The effects and music toggles are boxes that the camera's ray reaches.
		levelSave sound = Make("Sound").AddComponent<levelSave>();
		sound.tex = new Texture[] { Texture("EffectOn"), Texture("MusicOn"), Texture("Unused"), Texture("Off") };
		// Clicks from 960 to 1040 across and 700 to 780 up reach this 80 by 80 box at (1000, 740).
		sound.imr = Box("level1", new Vector3(1000, 740, 0));
		sound.ier = Box("level2", new Vector3(1100, 740, 0));

		// Six buttons a row; LoadLevelButton and StarsScript place their insets around these points.
		for (int n = 1; n <= GameManager.levels.Length; n++)
		{
			GUITexture button = Gui("Level" + n, null, null, new Rect());
			// The column is (n - 1) % 6 and the row (n - 1) / 6 in integer division. Level 1 sits
			// at (0.5, 0.6) and level 8 at (0.6, 0.45), which on the 1200 by 800 screen is pixel
			// (720, 360).
			button.transform.localPosition = new Vector3(0.5f + (n - 1) % 6 * 0.1f, 0.6f - (n - 1) / 6 * 0.15f, 0);
			button.gameObject.AddComponent<LoadLevelButton>().levelToLoad = n;
			// The stars object is a child with zero local position, so it shares its button's
			// viewport point.
			Gui("Stars" + n, button.transform, null, new Rect()).gameObject.AddComponent<StarsScript>();
		}
		// These menu textures get a zero inset, so as built each has an empty rectangle at the
		// screen's origin and HitTest is never true for it.
		Gui("Background", null, "Background", new Rect()).gameObject.AddComponent<backbroudScript>();
		Gui("Bomer", null, "Bomer", new Rect()).gameObject.AddComponent<bomer>();
		Gui("Eye", null, "Eye", new Rect()).gameObject.AddComponent<eyescript>();
		Gui("Starin", null, "Starin", new Rect()).gameObject.AddComponent<starin>();
		Gui("Volante", null, "Volante", new Rect()).gameObject.AddComponent<volantescript>();
	}

	static void Level(int n)
	{
		LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
		level.gameObject.tag = "LevelManager";
		level.time = 30;
		level.timeFor3Stars = 20;
		level.timeFor2Stars = 10;
		// Even levels need the trailer: level_2 sets true, level_3 false.
		level.requireTrailerToWin = n % 2 == 0;
		AudioClip crash = new AudioClip { name = "Crash" };
		GameObject slipMark = Make("SlipMark");
		slipMark.AddComponent<Renderer>().material.mainTexture = Texture("SlipMark");
		// The slip mark is a template kept inactive, so Find and FindObjectsOfType skip it. Copies
		// made with Object.Instantiate start active, as the copy takes only its tag and
		// components.
		slipMark.SetActive(false);

		// The truck: a body on four wheels, torque on the middle pair.
		GameObject truck = Body("Camion", new Vector3(0, 1, 0), new Vector3(2.5f, 1.5f, 6));
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		CamionManejo drive = truck.AddComponent<CamionManejo>();
		level.camionManejo = drive;
		drive.levelManager = level;
		drive.CenterOfMass = Make("CenterOfMass", truck.transform).transform;
		drive.CrashSound = crash;
		drive.GearRatio = new float[] { 2, 1.5f, 1 };
		// Front wheels sit 2 ahead of the centre and middle wheels 1 behind, each 1 to a side and
		// 0.5 down.
		drive.FrontLeftWheel = Wheel("FrontLeftWheel", truck, -1, 2, slipMark).CorrespondingCollider;
		drive.FrontRightWheel = Wheel("FrontRightWheel", truck, 1, 2, slipMark).CorrespondingCollider;
		drive.MiddleLeftWheel = Wheel("MiddleLeftWheel", truck, -1, -1, slipMark).CorrespondingCollider;
		drive.MiddleRightWheel = Wheel("MiddleRightWheel", truck, 1, -1, slipMark).CorrespondingCollider;
		GameObject cameraTarget = Make("CameraTarget", truck.transform);
		// The truck's hitch trigger lies 0.2 behind its 6-long body, at world z -3.2. The
		// trailer's trigger, 4.2 ahead of the trailer's centre at z -8, lies at -3.8, so the two
		// are 0.6 apart.
		GameObject truckHitch = Trigger("EngancheCamion", truck, new Vector3(0, 0, -3.2f));
		EngancheCamion hitch = truckHitch.AddComponent<EngancheCamion>();
		hitch.engancheCamion = truck.GetComponent<Rigidbody>();
		hitch.texturaEnganchar = Texture("Enganchar");
		hitch.texturatDesenganchar = Texture("Desenganchar");

		// The trailer: its joint takes the truck's body once hitched; its wheels turn with the truck's.
		GameObject trailer = Body("Acoplado", new Vector3(0, 1, -8), new Vector3(2.5f, 2, 8));
		trailer.AddComponent<AudioSource>();
		trailer.AddComponent<Trailer>().CrashSound = crash;
		// The joint lives on the trailer but is held by the truck's hitch script, and each trailer
		// wheel is given the same joint and hitch.
		hitch.cfgJoint = trailer.AddComponent<ConfigurableJoint>();
		Trigger("EngancheAcoplado", trailer, new Vector3(0, 0, 4.2f));
		foreach (WheelAlignment wheel in new[] { Wheel("AcopladoLeftWheel", trailer, -1, -3, slipMark), Wheel("AcopladoRightWheel", trailer, 1, -3, slipMark) })
		{
			wheel.acoplado = true;
			wheel.cfgJoint = hitch.cfgJoint;
			wheel.engancheAcoplado = hitch;
			wheel.CorrespondingColliderRotation = drive.MiddleLeftWheel;
		}

		GameObject camera = MainCamera();
		// The camera starts behind and above the truck, and SmoothFollow then eases it toward its
		// wanted place each frame.
		camera.transform.localPosition = new Vector3(0, 6, -10);
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		follow.target = cameraTarget.transform;

		// The controls, in screen pixels from the bottom left; the wheel takes the square below 5/8 of the height.
		Transform controls = Make("GUIGameControls").transform;
		level.GUIGameControls = controls.gameObject;
		GameObject steering = Make("Volante", controls);
		SteeringWheel wheelInput = steering.AddComponent<SteeringWheel>();
		// RotableGui and SteeringWheel share one object, and each holds the other.
		drive.volante = steering.AddComponent<RotableGui>();
		drive.volante.steeringWheelScript = wheelInput;
		drive.volante.texture = Texture("Volante");
		drive.volante.ScreenpointToAlign = AlignmentScreenpoint.BottomLeft;
		wheelInput.rotableGUIScript = drive.volante;
		// GUIGameControls sits at the origin, so each rectangle is in pixels as given: the
		// accelerator covers x 1050 to 1150 and y 50 to 250.
		drive.pedalAcelerador = Gui("PedalAcelerador", controls, "PedalAcelerador", new Rect(1050, 50, 100, 200)).gameObject.AddComponent<PedalAcelerador>();
		drive.pedalFreno = Gui("PedalFreno", controls, "PedalFreno", new Rect(900, 50, 100, 150)).gameObject.AddComponent<PedalFreno>();
		GUITexture lever = Gui("PalancaCambios", controls, "PalancaForward", new Rect(750, 50, 100, 150));
		drive.palancaCambios = lever.gameObject.AddComponent<PalancaCambios>();
		drive.palancaCambios.gTexture = lever;
		drive.palancaCambios.texturaForward = (Texture2D)lever.texture;
		drive.palancaCambios.texturaReverse = Texture("PalancaReverse");
		hitch.guiEnganche = Gui("BotonEnganche", controls, "Enganchar", new Rect(1050, 400, 120, 80));
		BotonEngancharDesenganchar hitchButton = hitch.guiEnganche.gameObject.AddComponent<BotonEngancharDesenganchar>();
		hitchButton.smoothFollow = follow;
		hitchButton.truckScript = drive;
		hitchButton.engancheAcopladoScript = hitch;
		// The two camera buttons are 80-pixel squares at x 550 and 650 with y 700, and both are
		// given the same target.
		CameraButton("CamaraIzquierda", controls, Directions.izquierda, 550, cameraTarget.transform);
		CameraButton("CamaraDerecha", controls, Directions.derecha, 650, cameraTarget.transform);
		level.TimerLabel = Make("TimerLabel").AddComponent<GUIText>();
		level.TimerLabel.text = level.time.ToString();
		level.GUITask = Make("GUITask").AddComponent<GUIText>();

		// The results, shown when the level ends.
		Transform results = Make("GUIResults").transform;
		// Deactivating the parent hides every result object, since activeInHierarchy checks each
		// ancestor. Their scripts get no Start or frame messages until it is activated.
		results.gameObject.SetActive(false);
		level.GUIResults = results.gameObject;
		level.starsResult = Gui("StarsResult", results, null, new Rect(450, 450, 300, 100));
		level.resultLabel = Make("ResultLabel", results).AddComponent<GUIText>();
		// Result buttons are 100-pixel squares at y 250, and only the next-level one is handed to
		// the level manager.
		ResultButton("BotonMenu", results, Boton.menu, 400);
		ResultButton("BotonRepetir", results, Boton.repetir, 550);
		level.GUIButtonNextLevel = ResultButton("BotonSiguiente", results, Boton.siguiente, 700);

		Barrier barrier = Make("Barrier").AddComponent<Barrier>();
		barrier.transform.localPosition = new Vector3(5, 0, 10);
		barrier.barrierTube = Make("BarrierTube", barrier.transform);
		barrier.barrierTube.AddComponent<Animation>();
		// The win point spans z 26 to 34 ahead of the truck, and the wall at z 50 lies beyond it.
		Body("WinPoint", new Vector3(0, 1, 30), new Vector3(4, 2, 8));
		Body("Ground", new Vector3(0, -0.5f, 0), new Vector3(1000, 1, 1000));
		Body("Wall", new Vector3(0, 1.5f, 50), new Vector3(20, 3, 1));
	}

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		// The stub's parent setter keeps local values, so callers set localPosition after Make,
		// relative to the parent.
		made.transform.parent = parent;
		return made;
	}

	static Texture2D Texture(string name)
	{
		return Resources.Load(name) as Texture2D;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	// A GUITexture at the screen's origin, placed by its inset.
	static GUITexture Gui(string name, Transform parent, string texture, Rect inset)
	{
		GUITexture gui = Make(name, parent).AddComponent<GUITexture>();
		// A null name leaves no texture at all, rather than a blank one.
		gui.texture = texture == null ? null : Texture(texture);
		gui.pixelInset = inset;
		return gui;
	}

	static Transform Box(string name, Vector3 position)
	{
		GameObject box = Body(name, position, new Vector3(80, 80, 1));
		box.AddComponent<Renderer>();
		return box.transform;
	}

	// An object with a collider box around it.
	static GameObject Body(string name, Vector3 position, Vector3 size)
	{
		GameObject body = Make(name);
		body.transform.localPosition = position;
		body.AddComponent<Collider>().size = size;
		return body;
	}

	static GameObject Trigger(string name, GameObject parent, Vector3 position)
	{
		GameObject trigger = Make(name, parent.transform);
		// Each trigger is tagged with its own name, EngancheCamion or EngancheAcoplado.
		trigger.tag = name;
		trigger.transform.localPosition = position;
		trigger.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		return trigger;
	}

	static WheelAlignment Wheel(string name, GameObject body, float x, float z, GameObject slipMark)
	{
		WheelCollider wheel = Make(name, body.transform).AddComponent<WheelCollider>();
		wheel.transform.localPosition = new Vector3(x, -0.5f, z);
		// The wheel mesh is a sibling of its collider under the body, not a child of it.
		WheelAlignment mesh = Make(name + "Mesh", body.transform).AddComponent<WheelAlignment>();
		mesh.CorrespondingCollider = wheel;
		mesh.SlipPrefab = slipMark;
		return mesh;
	}

	static void CameraButton(string name, Transform parent, Directions direction, float x, Transform target)
	{
		CameraControl button = Gui(name, parent, name, new Rect(x, 700, 80, 80)).gameObject.AddComponent<CameraControl>();
		button.direction = direction;
		button.cameraTarget = target;
	}

	static GameObject ResultButton(string name, Transform parent, Boton kind, float x)
	{
		GUITexture button = Gui(name, parent, name, new Rect(x, 250, 100, 100));
		button.gameObject.AddComponent<BotonesResultado>().tipoBoton = kind;
		return button.gameObject;
	}
}
