/*
 * Drives whole scenes through text commands (click, key, tap, wait, send, resize) and checks the
 * bar-separated text each command returns. Tests start from the menu or the first level through
 * the Play helpers. They then inspect live objects with One and Count, and read console output
 * through Logged where a result is only printed. One test starts the built program as a separate
 * process twice, so saved progress must carry over between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SceneTests : Play
{
	[Fact]
	public void MenuButtonsLoadTheirScenesKeepOneMusicAndBackQuits()
	{
		// Play opens level select and Escape returns to the menu; after that round trip exactly
		// one Music object exists.
		Assert.StartsWith("Levels |", Start("click PlayBtn"));
		Assert.Equal("Menu", Run("key Escape"));
		Assert.Equal(1, Count("Music"));
		Assert.Equal("Settings", Run("click SettingsBtn"));
		// Escape on the menu itself sets the quitting flag instead of loading a scene.
		Start("key Escape");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void LevelSelectShowsTilesUnlocksBelowSavedLevelsAndRelaysOnResize()
	{
		profile.levels = 1;
		profile.setStars(1, 2);
		// Levels written as 1 reads 2, so two of the 20 tiles are open and 18 read as locked;
		// level index 1 shows its 2 saved stars.
		Assert.EndsWith("| 19 | 20 | stars 2 | locked 18", Start("click PlayBtn"));
		// Tile 3 is locked, so clicking it stays on level select.
		Assert.StartsWith("Levels", Run("click 3"));
		MLevelButton second = Object.FindObjectsOfType<MLevelButton>()[1];
		float x = second.x;
		// A changed screen width must move the tiles, which shows the resize reaches the level
		// buttons.
		Run("resize 1024 480");
		Assert.NotEqual(x, second.x);
		Assert.Equal("Menu", Run("click BackBtn"));
		Run("click PlayBtn");
		// The second tile is level index 1: 40 s and 20 s more.
		Assert.StartsWith("Game | 01:00.0", Run("click 2"));
		Assert.Equal(1, MApplication.instance.currentLevel);
	}

	[Fact]
	public void LoadingScreenAsksForAnAdThenLoadsGame()
	{
		Start("click PlayBtn");
		string shown = null;
		// The ad request only shows in console output, so the click runs inside Logged.
		Assert.Contains("an ad was asked for", Logged(() => shown = Run("click 1")));
		Assert.StartsWith("Game |", shown);
	}

	[Fact]
	public void CountdownEndsTheLevelWonOnlyAboveTheRequirement()
	{
		Assert.StartsWith("Game | 00:40.0", Level());
		Assert.StartsWith("Game | 00:39.0", Run("wait 1"));
		One<Game>().debugMode = true;
		// In debug mode the timer label shows the frame rate: a 0.1 s frame reads 10 fps.
		Application.Frame(0.1f);
		Assert.Equal("10 fps", One<Game>().timerLabel.text);
		// From 39.0, the 0.1 s frame and then 38.9 s empty the timer. The score is still zero, so
		// the level fails and the finish label turns red.
		Assert.Contains("Level failed", Run("wait 38.9"));
		Assert.Equal(new Color(1, 0, 0), One<MFinish>().label.color);

		Level();
		// A score of 1 is above the requirement, so the same run down to zero wins, and the text
		// reads stars 1.
		One<Game>().addScore(1);
		Assert.Contains("Level complete! | 00:00.1 | x 1 | HP 1 | Stars 0 | stars 1 | finish shown", Run("wait 40"));
	}

	[Fact]
	public void TapTurnsTheTurretAndFiresTowardThePointButNotOnAButton()
	{
		// This tap lands on an on-screen button, so the turret keeps its rotation and no arrow
		// spawns.
		Level("tap 760 441");
		Assert.Equal(Quaternion.identity, One<Game>().horizontTurret.transform.rotation);
		Assert.Equal(0, Count("Arrow(Clone)"));
		// Looking up at the sky, the tap hits no ground: nothing turns or fires.
		Quaternion down = Camera.main.transform.rotation;
		Camera.main.transform.rotation = Quaternion.Euler(-90, 0, 0);
		Run("tap 600 240");
		Assert.Equal(Quaternion.identity, One<Game>().horizontTurret.transform.rotation);
		Assert.Equal(0, Count("Arrow(Clone)"));
		Camera.main.transform.rotation = down;

		Run("tap 600 240");
		// The main camera shows 16.7 x 20 units from above, so this tap hits (8.3, 0, 0).
		Vector3 hit = new Vector3(25f / 3, 0, 0);
		Transform turret = One<Game>().horizontTurret.transform;
		// The turret's local -z axis must point from the turret to the hit point.
		AssertClose((hit - turret.position).normalized, turret.rotation * new Vector3(0, 0, -1));
		Rigidbody arrow = Object.FindObjectsOfType<Rigidbody>().Single(r => r.gameObject.name == "Arrow(Clone)");
		// The arrow spawns at (0, 1, -7) and flies at speed 30 straight at the hit point.
		AssertClose(new Vector3(0, 1, -7), arrow.transform.position);
		AssertClose((hit - arrow.transform.position).normalized * 30, arrow.velocity);
	}

	[Fact]
	public void EachGunReloadsOnItsOwnAndTheTurretPlaysTheBigSpark()
	{
		// The second bow tap comes before the bow reloads, so only one arrow exists. The turret
		// has its own reload and fires at once after the switch.
		Level("tap 600 240", "tap 200 240");
		Assert.Equal(1, Count("Arrow(Clone)"));
		One<WeaponManager>().switchGun(Gun.TURREL);
		Run("tap 200 240");
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.True(One<WeaponManager>().sparkBig.isPlaying);
	}

	[Fact]
	public void BonusShowsAFloatingLabelTheScoreAndTheStarsBar()
	{
		Level();
		One<Game>().addScore(1, new Vector3(1, 0, 1));
		// The bonus adds 1 to the score, shows a +1 label and moves the stars bar to 0.5.
		Assert.EndsWith("| x 1 | +1 | HP 1 | Stars 0.5", Run("wait 0"));
		// The +1 label rises at 2 units per second and is gone 4.5 s later.
		Assert.Equal(Vector3.up * 2, One<tk2dTextMesh>(t => t.text == "+1").rigidbody.velocity);
		Run("wait 4.5");
		Assert.Equal(0, Count("Plus(Clone)"));
		// With fewer than ten bonuses the stars bar still reads a number.
		Application.LoadLevel("Game");
		Application.Frame(0);
		foreach (GameObject bonus in GameObject.FindGameObjectsWithTag("Bonus").Skip(5))
			Object.Destroy(bonus);
		Run("wait 0");
		// With five bonuses left and a score of 0, the bar must read exactly 0.
		One<Game>().addScore(0, new Vector3(1, 0, 1));
		Assert.EndsWith("| Stars 0", Run("wait 0"));
	}

	[Fact]
	public void DamageShowsOnTheBarAndLosesWhenHitPointsRunOut()
	{
		// 30 damage shows a -30 label and HP 0.7; the remaining 70 empty the bar and the level
		// fails.
		Assert.Contains("| -30 | HP 0.7 |", Level("send Player damage 30"));
		Run("wait 4.5");
		Assert.Equal(0, Count("Minus(Clone)"));
		Assert.Contains("Level failed", Run("send Player damage 70"));
	}

	[Fact]
	public void PauseStopsTheTimerUntilBackKeyOrHidePause()
	{
		// While paused the timer holds at 40.0. Escape resumes, so one second later it reads 39.0,
		// and a second Escape pauses again for the HidePause message to close.
		Assert.EndsWith("pause shown", Level("click PauseBtn", "wait 1"));
		Assert.StartsWith("Game | 00:40.0", Run("wait 1"));
		Assert.DoesNotContain("pause", Run("key Escape"));
		Assert.StartsWith("Game | 00:39.0", Run("wait 1"));
		Run("key Escape");
		Assert.DoesNotContain("pause", Run("send Game HidePause"));
	}

	[Fact]
	public void WinEndsOnceSavesStarsUnlocksTheNextLevelAndButtonsLoadScenes()
	{
		string shown = null;
		// Winning asks for an ad, gives 3 stars and a green label. A later loose message leaves
		// the win in place, and the save holds 3 stars at index 0 with levels at 2.
		Assert.Contains("an ad was asked for", Logged(() => shown = Level("send Game finishate")));
		Assert.StartsWith("Game | Level complete! |", shown);
		Assert.EndsWith("stars 3 | finish shown", shown);
		Assert.Equal(new Color(0, 1, 0), One<MFinish>().label.color);
		Assert.StartsWith("Game | Level complete! |", Run("send Game loose"));
		Assert.Equal(3, profile.getStars(0));
		Assert.Equal(2, profile.levels);
		// Retry reloads the level with a full 40 s; after a loss, Escape leads to the menu.
		Assert.StartsWith("Game | 00:40.0", Run("send Game RetryClick"));
		Assert.Equal("Menu", Run("send Game MenuClick"));
		Level("send Game loose");
		Assert.Equal("Menu", Run("key Escape"));
	}

	[Fact]
	public void FinishStarsComeFromTheTimeLeft()
	{
		// Finishing with 10 s left gives 2 stars instead of 3.
		Assert.EndsWith("stars 2 | finish shown", Level("wait 30", "send Game finishate"));
	}

	[Fact]
	public void SpaceWritesAScreenshotAndLogsItsPath()
	{
		// The path is the logged line containing /screen; it must sit under the persistent data
		// path and the file must exist.
		string path = Logged(() => Level("key Space")).Split('\n').Single(l => l.Contains("/screen")).Trim();
		Assert.StartsWith(Application.persistentDataPath + "/screen", path);
		Assert.True(File.Exists(path));
	}

	[Fact]
	public void ProgressIsReadBackInANewRunOfTheStart()
	{
		// Saving the just-cleared preferences keeps earlier progress out of the child runs. The
		// second run must then show the first run's 3 stars and the next level opened.
		PlayerPrefs.Save();
		RunTheStart("click PlayBtn\nclick 1\nsend Game finishate\n");
		Assert.Contains("| 20 | stars 3 | locked 18", RunTheStart("click PlayBtn\n"));
	}

	static string RunTheStart(string input)
	{
		// Runs the built program under dotnet with piped input and output. Closing input gives it
		// end of input, and output is read to the end before waiting so that a full pipe cannot
		// stall the child.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location);
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process process = Process.Start(start)) {
			process.StandardInput.Write(input);
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	static T One<T>(Func<T, bool> match)
	{
		return Object.FindObjectsOfType<T>().Single(match);
	}

	static void AssertClose(Vector3 expected, Vector3 actual)
	{
		// Passes when the two vectors lie within 0.001 of each other; the failure message prints
		// both.
		Assert.True((expected - actual).magnitude < 1e-3f, expected.x + "," + expected.y + "," + expected.z + " vs " + actual.x + "," + actual.y + "," + actual.z);
	}
}
