// The rules and branches that the jobs rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// These tests cover the branches that the jobs depend on: star counts, the last level, the trailer
/// requirement, speed caps, gears, crash filtering, language and the Android lever.
/// </summary>
public class Rules : Play
{
	[Fact]
	public void StarsFollowTheTimeLeftAndTheLastLevelUnlocksNothing()
	{
		Level(1);
		// Eleven seconds lost before arriving gives two stars; after repeating, 21 seconds lost
		// gives one.
		Do("wait 11", "enter Camion WinPoint", "frames 1");
		Assert.Equal("Good job!", Text("ResultLabel"));
		Assert.Equal("Stars_2", Texture("StarsResult"));
		Do("click 600 300", "wait 21", "enter Camion WinPoint", "frames 1");
		Assert.Equal("Could be better...", Text("ResultLabel"));
		// The saved count is 1 after a run that earned 2, so the last result overwrites the saved
		// one even when it is lower.
		Assert.Equal("1", PlayerPrefs.GetString("levelstar1", "0"));
		// Index 23 is level 24, whose button Level clicks at 60 + 5 * 120 = 660, 640 - 3 * 120 =
		// 280.
		GameManager.levels[23] = "unlocked";
		Do("click 450 300");
		Level(24);
		Do("enter EngancheCamion EngancheAcoplado", "frames 1", "click 1100 440", "enter Camion WinPoint", "frames 1");
		Assert.Equal("You've unlocked all levels!", Text("ResultLabel"));
		// The last level offers no Next button but keeps Repeat.
		Assert.Null(GameObject.Find("BotonSiguiente"));
		Assert.NotNull(GameObject.Find("BotonRepetir"));
	}

	[Fact]
	public void EvenLevelsNeedTheTrailerHitchedToWin()
	{
		Level(2);
		// On level 2, arriving without the trailer only changes the task text. The level doesn't
		// end until the trailer is hitched.
		Do("enter Camion WinPoint", "frames 2");
		Assert.Equal("Task: Link your truck to the Trailer", Text("GUITask"));
		Assert.Null(GameObject.Find("ResultLabel"));
		Do("enter EngancheCamion EngancheAcoplado", "frames 1", "click 1100 440", "frames 1");
		Assert.Equal("Excellent!", Text("ResultLabel"));
		Assert.Equal("Task: Drive your truck to the parking zone", Text("GUITask"));
	}

	[Fact]
	public void SpeedCapsCutTorqueForwardAndInReverse()
	{
		Level(1);
		// Forward torque is cut at speed 7 and back at speed 5. In reverse it is cut at speed 4
		// and back at speed 2.
		Do("press W", "speed 7", "frames 1");
		Assert.Equal(0, Motor());
		Do("speed 5", "frames 1");
		Assert.Equal(115, Motor());
		Do("click 800 100", "speed 4", "frames 1");
		Assert.Equal(0, Motor());
		Do("speed 2", "frames 1");
		Assert.Equal(-115, Motor());
	}

	[Fact]
	public void GearsShiftUpAndDownByEngineRpm()
	{
		Level(1);
		CamionManejo truck = Get<CamionManejo>("Camion");
		Do("rpm 1600", "press W", "frames 2");
		Assert.Equal(1, truck.CurrentGear);
		// At 1600 rpm the torque is 230 / 1.5, not the 115 seen at lower rpm.
		Assert.Equal(230 / 1.5f, Motor(), 3);
		Do("rpm 2500", "frames 1");
		Assert.Equal(2, truck.CurrentGear);
		Do("rpm 900", "frames 1");
		Assert.Equal(1, truck.CurrentGear);
		Do("rpm 5000", "frames 1");
		// After dropping back to gear 1 at 900 rpm, a jump to 5000 rpm leaves the gear at 1.
		Assert.Equal(1, truck.CurrentGear);
	}

	[Fact]
	public void OnlyRealCrashesAndTheClockEndTheLevel()
	{
		Level(1);
		// Contacts with the ground and between the truck and trailer are ignored. Only a wall hit
		// ends the level.
		Do("crash Camion Ground", "crash Camion Acoplado", "crash Acoplado Ground", "crash Acoplado Acoplado", "frames 1");
		Assert.False(LevelManager.gameEnded);
		Do("crash Acoplado Wall", "frames 1");
		Assert.Equal("Oh no, you have crashed!", Text("ResultLabel"));
		Assert.Equal("Crash", Get<AudioSource>("Acoplado").clip.name);
		Assert.Null(GameObject.Find("BotonSiguiente"));
		// Once the level has ended in a crash, the clock running out doesn't replace the result.
		Do("wait 31");
		Assert.Equal("Oh no, you have crashed!", Text("ResultLabel"));
		Do("click 600 300", "wait 30.1");
		Assert.Equal("Time Out!", Text("ResultLabel"));
		Do("wait 2");
		// The timer stops at 0 and doesn't go negative.
		Assert.Equal("0", Text("TimerLabel"));
	}

	[Fact]
	public void ChineseTexts()
	{
		// The language is set before the level loads, so its texts come out in Chinese.
		Do("language Chinese");
		Level(1);
		Assert.Equal("任 务 ： 开 到 指 定 的 停 车 区 域", Text("GUITask"));
		Do("enter Camion WinPoint", "frames 1");
		Assert.Equal("太 棒 了 ！", Text("ResultLabel"));
	}

	[Fact]
	public void OnAndroidTheLeverTogglesWhenTheTouchEnds()
	{
		Level(1);
		Do("platform Android", "touch 800 100", "frames 2");
		// On Android the lever doesn't toggle while the touch is held, only when it lifts. A touch
		// at 1100, 100 then drives with reverse torque.
		Assert.False(Get<PalancaCambios>("PalancaCambios").palancaReversa);
		Do("lift", "frames 1");
		Assert.Equal("PalancaReverse", Texture("PalancaCambios"));
		Do("touch 1100 100", "frames 2");
		Assert.Equal(-115, Motor());
	}
}
