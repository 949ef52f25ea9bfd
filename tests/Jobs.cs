// One test a job of the game, each from a scene load and input.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the state that Play's constructor leaves: a deleted prefs file, only level
/// 1 unlocked, all stars at 0, no keys or touches held, and a fresh Program.Start.
/// </summary>
public class Jobs : Play
{
	[Fact]
	public void SplashLoadsTheMenuAfterItsTime()
	{
		// The two waits bracket the change: the splash is still loaded at 1.9 seconds and the menu
		// has replaced it by 2.1.
		Do("wait 1.9");
		Assert.Equal("splash", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectShowsProgressAndLoadsUnlockedLevelsOnly()
	{
		// The levels and levelStars arrays index from zero, so index 1 is level 2; setting them
		// here stands in for saved progress.
		GameManager.levels[1] = "unlocked";
		GameManager.levelStars[1] = "2";
		Do("wait 3");
		Assert.Equal("BotonLevel2", Texture("Level2"));
		Assert.Equal("Stars_2", Texture("Stars2"));
		// Level 3 stays locked because only level 2 was opened, so it shows the padlock texture
		// and no stars.
		Assert.Equal("BotonLevelCandado", Texture("Level3"));
		Assert.Equal("Stars_0", Texture("Stars3"));
		// By Play.Level's layout, level 3's button sits at 60 + 2 * 120 = 300, 640; it is locked,
		// so the click leaves the menu loaded.
		Do("click 300 640");
		Assert.Equal("main_menu", Application.loadedLevelName);
		// 180, 640 is level 2's button ((2 - 1) % 6 * 120 + 60), which is unlocked, so it loads.
		Do("click 180 640");
		Assert.Equal("level_2", Application.loadedLevelName);
	}

	[Fact]
	public void SoundTogglesSwapTexturesAndSave()
	{
		Do("wait 3");
		Assert.Equal("Off", Get<Renderer>("level1").material.mainTexture.name);
		// The two clicks hit the two sound toggles in turn, and the short wait lets both take
		// effect before the textures are read.
		Do("click 1000 740", "click 1100 740", "wait 0.2");
		Assert.Equal("EffectOn", Get<Renderer>("level1").material.mainTexture.name);
		Assert.Equal("Off", Get<Renderer>("level2").material.mainTexture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("isEffect"));
		// The default of 1 means a 0 here proves that a value was actually written, not just that
		// the key is missing.
		Assert.Equal(0, PlayerPrefs.GetInt("isMusic", 1));
	}

	[Fact]
	public void AndroidEscapeLeavesTheLevelThenQuitsTheMenu()
	{
		Level(1);
		// Escape is released between presses so that the second press on the menu is a fresh one,
		// not the same held key.
		Do("platform Android", "press Escape", "frames 1", "release Escape", "frames 2");
		Assert.Equal("main_menu", Application.loadedLevelName);
		Assert.False(Application.quitting);
		Do("press Escape", "frames 1", "release Escape", "frames 1");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void PedalsAndLever()
	{
		Level(1);
		Do("press W", "frames 2");
		Assert.Equal(115, Motor());
		// While W is held, the accelerator pedal's texture is drawn at alpha 0.35.
		Assert.Equal(0.35f, Get<GUITexture>("PedalAcelerador").color.a);
		// W is released before S, so the brake is checked without throttle mixed in.
		Do("release W", "press S", "frames 2");
		Assert.Equal(1000, Get<WheelCollider>("MiddleLeftWheel").brakeTorque);
		// The click at 800, 100 hits the gear lever and puts it in reverse, so the same W press
		// now gives negative torque.
		Do("release S", "click 800 100", "press W", "frames 2");
		Assert.Equal("PalancaReverse", Texture("PalancaCambios"));
		Assert.Equal(-115, Motor());
	}

	[Fact]
	public void SteeringWheelTurnsWrapsAndEasesBack()
	{
		Level(1);
		Do("point 450 250", "press mouse", "frames 2");
		Assert.Equal(90, Get<SteeringWheel>("Volante").angle, 3);
		// RotableGui keeps the opposite sign of SteeringWheel's angle for the same wheel.
		Assert.Equal(-90, Get<RotableGui>("Volante").angle, 3);
		// Dragging over the top from right to left pushes the wheel past its limit. trabado
		// records the side where it jammed, and the angle holds at -135.
		Do("point 450 50", "frames 1", "point 50 50", "frames 1");
		Assert.Equal("izquierda", Get<RotableGui>("Volante").trabado);
		Assert.Equal(-135, Get<RotableGui>("Volante").angle, 3);
		Do("point 450 250", "frames 1", "release mouse", "frames 10");
		float angle = Get<SteeringWheel>("Volante").angle;
		// After release the wheel eases back toward centre, so after 10 frames its angle lies
		// strictly between its start and 90.
		Assert.InRange(angle, 1, 89);
	}

	[Fact]
	public void DrivingTorquePitchSteerAndBrakes()
	{
		Level(1);
		// With no input, the wheels hold a small brake of 50 from the first frame.
		Assert.Equal(50, Get<WheelCollider>("MiddleLeftWheel").brakeTorque);
		Do("rpm 500", "press W", "point 450 250", "press mouse", "frames 2");
		Assert.Equal(115, Motor());
		Assert.Equal(0, Get<WheelCollider>("MiddleLeftWheel").brakeTorque);
		// 4/3 can't be exact in a float, so the pitch is compared to three places.
		Assert.Equal(4f / 3, Get<AudioSource>("Camion").pitch, 3);
		Assert.Equal(18, Get<WheelCollider>("FrontRightWheel").steerAngle, 3);
		Do("rpm 3000", "frames 1");
		Assert.Equal(2, Get<AudioSource>("Camion").pitch);
		// A crash against a wall sets the wheels' brake to 1000.
		Do("crash Camion Wall", "frames 1");
		Assert.Equal(1000, Get<WheelCollider>("MiddleRightWheel").brakeTorque);
	}

	[Fact]
	public void HitchAndUnhitch()
	{
		Level(2);
		Assert.False(Get<GUITexture>("BotonEnganche").enabled);
		// The hitch button stays hidden until the truck's and the trailer's hitch triggers meet.
		Do("enter EngancheCamion EngancheAcoplado", "frames 1");
		Assert.True(Get<GUITexture>("BotonEnganche").enabled);
		Do("click 1100 440", "frames 1");
		Assert.True(Get<CamionManejo>("Camion").AttachedTrailer);
		Assert.Same(Get<Rigidbody>("Camion"), Get<ConfigurableJoint>("Acoplado").connectedBody);
		Assert.Equal("Desenganchar", Texture("BotonEnganche"));
		// Hitching drops the camera's close mode, locks the joint on z and frees the trailer's
		// brakes. Unhitching with the same button reverses all three.
		Assert.False(Get<SmoothFollow>("Main Camera").closeCamera);
		Assert.Equal(ConfigurableJointMotion.Locked, Get<ConfigurableJoint>("Acoplado").zMotion);
		Assert.Equal(0, Get<WheelCollider>("AcopladoLeftWheel").brakeTorque);
		Do("click 1100 440", "frames 1");
		Assert.False(Get<CamionManejo>("Camion").AttachedTrailer);
		Assert.Null(Get<ConfigurableJoint>("Acoplado").connectedBody);
		Assert.True(Get<SmoothFollow>("Main Camera").closeCamera);
		Assert.Equal(ConfigurableJointMotion.Free, Get<ConfigurableJoint>("Acoplado").zMotion);
		Assert.Equal(1000, Get<WheelCollider>("AcopladoLeftWheel").brakeTorque);
	}

	[Fact]
	public void CameraFollowsAndTurnsWithTheButtons()
	{
		Level(1);
		Do("wait 3");
		Vector3 near = Get<Camera>("Main Camera").transform.position;
		Assert.Equal(-10, near.z, 1);
		Assert.Equal(6, near.y, 1);
		// Holding the camera button at 590, 740 for a second and then letting the view settle
		// moves the camera to the truck's side, at x -10.
		Do("point 590 740", "press mouse", "wait 1", "release mouse", "wait 3");
		Vector3 turned = Get<Camera>("Main Camera").transform.position;
		Assert.Equal(-10, turned.x, 1);
		Assert.Equal(0, turned.z, 1);
	}

	[Fact]
	public void WinningSavesStarsAndUnlocksTheNextLevel()
	{
		Level(1);
		Do("wait 1.05");
		Assert.Equal("29", Text("TimerLabel"));
		Assert.Equal("Task: Drive your truck to the parking zone", Text("GUITask"));
		// Reaching the win point while still moving ends nothing. The result appears only once the
		// speed is 0.
		Do("enter Camion WinPoint", "speed 1", "frames 2");
		Assert.Null(Get<GUIText>("ResultLabel"));
		Do("speed 0", "frames 1");
		Assert.Equal("Excellent!", Text("ResultLabel"));
		Assert.Equal("Stars_3", Texture("StarsResult"));
		// The result screen removes the driving controls, such as the accelerator pedal.
		Assert.Null(GameObject.Find("PedalAcelerador"));
		Assert.Equal("3", PlayerPrefs.GetString("levelstar1", "0"));
		Assert.Equal("unlocked", PlayerPrefs.GetString("level2", "locked"));
		// GameManager.levels is updated along with the prefs, so the menu shows level 2 open
		// without reloading saved progress.
		Assert.Equal("unlocked", GameManager.levels[1]);
	}

	[Fact]
	public void ResultButtons()
	{
		Level(1);
		// On the result screen, 750, 300 is Next, 600, 300 repeats the level and 450, 300 returns
		// to the menu. Repeating reloads level 2 and clears the result GUI and gameEnded.
		Do("enter Camion WinPoint", "frames 1", "click 750 300", "frames 1");
		Assert.Equal("level_2", Application.loadedLevelName);
		Do("crash Camion Wall", "frames 1", "click 600 300", "frames 1");
		Assert.Equal("level_2", Application.loadedLevelName);
		Assert.Null(GameObject.Find("GUIResults"));
		Assert.False(LevelManager.gameEnded);
		Do("crash Camion Wall", "frames 1", "click 450 300");
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void BarriersCycleAndStopAtTheEnd()
	{
		Level(1);
		Assert.Equal("BarrierUp", Get<Animation>("BarrierTube").playing);
		Do("wait 5.1");
		// After 5.1 seconds the barrier has switched from its up animation to its down one. A
		// crash stops it.
		Assert.Equal("BarrierDown", Get<Animation>("BarrierTube").playing);
		Do("crash Camion Wall", "frames 1");
		Assert.Null(Get<Animation>("BarrierTube").playing);
	}

	[Fact]
	public void WheelMeshesFollowTheirCollidersAndLeaveSlipMarks()
	{
		Level(1);
		Do("rpm 10", "slip 1.5", "frames 1");
		WheelAlignment mesh = Get<WheelAlignment>("FrontLeftWheelMesh");
		// The mesh takes its position from its wheel collider.
		Assert.Equal(0.5f, mesh.transform.position.y, 3);
		Assert.Equal(2, mesh.transform.position.z, 3);
		Do("wait 1");
		Assert.Equal(61.2f, mesh.RotationValue, 2);
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "SlipMark(Clone)");
		Do("slip -2", "frames 1");
		// A slip of 1.5 leaves no marks, but a slip of -2 spawns six mark clones in one frame.
		Assert.Equal(6, Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == "SlipMark(Clone)"));
	}

	[Fact]
	public void HudPiecesSizeThemselvesToTheScreen()
	{
		Do("wait 3");
		Assert.Equal(100, Get<GUITexture>("Level1").pixelInset.height);
		Assert.Equal(30, Get<GUITexture>("Stars1").pixelInset.height);
		Assert.Equal(600, Get<GUITexture>("Background").pixelInset.width);
		// 1200/7 isn't whole, so it is compared to three places.
		Assert.Equal(1200f / 7, Get<GUITexture>("Bomer").pixelInset.width, 3);
		Assert.Equal(120, Get<GUITexture>("Eye").pixelInset.height);
		Assert.Equal(60, Get<GUITexture>("Starin").pixelInset.height);
		Assert.Equal(150, Get<GUITexture>("Volante").pixelInset.width);
	}
}
