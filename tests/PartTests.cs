/*
 * Checks single components outside the scene flow: saved profile values, text lookup, CSV parsing,
 * a joystick driving a wheel, effect layering and trigger forwarding. Each test builds the objects
 * it needs, steps frames by hand where components must update, and asserts on their fields.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PartTests : Play
{
	[Fact]
	public void ProfileWritesDefaultsKeepsBestStarsAndNeverLowersLevels()
	{
		// With preferences just cleared, reading maxLive gives 100 and also leaves the key stored.
		Assert.Equal(100, profile.maxLive);
		Assert.True(PlayerPrefs.HasKey("maxLive"));
		Assert.Equal(1, profile.levels);
		// Stars keep the best value: 3 then 1 leaves 3.
		profile.setStars(2, 3);
		profile.setStars(2, 1);
		Assert.Equal(3, profile.getStars(2));
		// Levels reads one above the highest value written, so writing 4 then 1 reads 5.
		profile.levels = 4;
		profile.levels = 1;
		Assert.Equal(5, profile.levels);
	}

	[Fact]
	public void LocalizationReadsTheResource()
	{
		Assert.Equal("Level complete!", Localization.getText("win"));
		Assert.Equal("Level failed", Localization.getText("lose"));
	}

	[Fact]
	public void CsvSplitsRowsAndTabsCutsLineEndsAndUnescapes()
	{
		// The literal holds a backslash-t, a real tab, CR LF, then a backslash-n. So the real tab
		// splits cells, CR LF ends a row with no CR left over, both escapes become real
		// characters, and a missing file leaves data null.
		File.WriteAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "csvtest.txt"), "a\\tb\tc\r\nd\\ne");
		List<List<string>> data = new CSVReader("csvtest").data;
		Assert.Equal(new[] { "a\tb", "c" }, data[0]);
		Assert.Equal(new[] { "d\ne" }, data[1]);
		Assert.Null(new CSVReader("missing").data);
	}

	[Fact]
	public void JoystickDrivesAndSteersTheWheel()
	{
		Start("click SettingsBtn");
		GameObject car = new GameObject("Car");
		WheelCollider wheel = car.AddComponent<WheelCollider>();
		car.AddComponent<WheelTest>().movementJoystick = new GameObject("Joystick").AddComponent<CNJoystick>();
		// The touch starts at (100, 100), then moves 30 right and 40 down; torque 120 and steer
		// angle 9 are read two frames after the move.
		Input.touches = new[] { new Touch { position = new Vector3(100, 100, 0) } };
		Application.Frame(0);
		Input.touches[0].position = new Vector3(130, 60, 0);
		Application.Frame(0);
		Application.Frame(0);
		Assert.Equal(120, wheel.motorTorque, 3);
		Assert.Equal(9, wheel.steerAngle, 3);
	}

	[Fact]
	public void EffectMovesItselfAndDirectChildrenToTheGuiLayerAndPlaysThem()
	{
		Start("click SettingsBtn");
		GameObject effect = new GameObject("Effect");
		GameObject child = new GameObject("Child");
		GameObject grandchild = new GameObject("Grandchild");
		child.transform.parent = effect.transform;
		grandchild.transform.parent = child.transform;
		foreach (GameObject g in new[] { effect, child, grandchild }) {
			g.AddComponent<Renderer>();
			g.AddComponent<ParticleSystem>();
		}
		CFX_MyScript script = effect.AddComponent<CFX_MyScript>();
		Application.Frame(0);
		script.play();
		foreach (GameObject g in new[] { effect, child }) {
			Assert.Equal("GUI", g.GetComponent<Renderer>().sortingLayerName);
			Assert.Equal(5, g.GetComponent<Renderer>().sortingOrder);
			Assert.True(g.GetComponent<ParticleSystem>().isPlaying);
		}
		// Only the effect and its direct children change; the grandchild keeps an unset layer and
		// does not play.
		Assert.Null(grandchild.GetComponent<Renderer>().sortingLayerName);
		Assert.False(grandchild.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void TriggerHelperForwardsTriggersAndDropsSolidColliders()
	{
		CharacterController2D controller = new GameObject("Character").AddComponent<CharacterController2D>();
		List<Collider2D> received = new List<Collider2D>();
		controller.onTriggerEnterEvent += received.Add;
		controller.onTriggerStayEvent += received.Add;
		controller.onTriggerExitEvent += received.Add;
		GameObject sensor = new GameObject("Sensor");
		sensor.AddComponent<CC2DTriggerHelper>().setParentCharacterController(controller);
		Collider2D trigger = new GameObject("Trigger").AddComponent<Collider2D>();
		trigger.isTrigger = true;
		Collider2D solid = new GameObject("Solid").AddComponent<Collider2D>();
		// Each message goes once with the trigger and once with the solid collider; only the three
		// trigger calls reach the events, in enter, stay, exit order.
		foreach (string message in new[] { "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D" }) {
			sensor.SendMessage(message, trigger);
			sensor.SendMessage(message, solid);
		}
		Assert.Equal(new[] { trigger, trigger, trigger }, received);
	}
}
