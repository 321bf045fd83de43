/*
 * Pins down the edge cases of the same scenes on the SceneTest base. These cover how the menu
 * reads saved values, the click range and finish numbering across all thirty stages. They also
 * cover gear changes, the top-speed torque cut, steering limits, timer formatting, the anti-roll
 * bar with one wheel off the ground and pedal release on any ending touch.
 */
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests : SceneTest
{
	[Fact]
	public void MenuOpensOnTheStageNumberLocksOnZeroAndLeavesOtherValues()
	{
		// Stage n + 1 opens when SavedLevel n equals n and locks when it is zero. Nothing is saved
		// for stage 1, stage 2 has 2 and stage 3 has 7, so stage 2 locks, stage 3 opens and stage
		// 4 matches neither rule.
		PlayerPrefs.SetInt("SavedLevel2", 2);
		PlayerPrefs.SetInt("SavedLevel3", 7);
		Application.LoadLevel(1);
		Engine.Frame();
		MenuLevelLock menu = Find<MenuLevelLock>("Menu");
		// Stage 1 and stage 4 are switched off by hand before the next frame. The asserts then
		// show that stage 1 comes back on while stage 4 is left off.
		menu.level1Unlocked.enabled = menu.level4Unlocked.enabled = menu.level4Locked.enabled = false;
		menu.level4Collider.active = false;
		Engine.Frame();
		Assert.True(menu.level1Unlocked.enabled && menu.level1Collider.active);
		Assert.True(menu.level2Locked.enabled && !menu.level2Unlocked.enabled && !menu.level2Collider.active);
		Assert.True(menu.level3Unlocked.enabled && !menu.level3Locked.enabled && menu.level3Collider.active);
		Assert.False(menu.level4Unlocked.enabled || menu.level4Locked.enabled || menu.level4Collider.active);
	}

	[Fact]
	public void MenuClickReachesOnlyOpenStagesWithinTwentyUnits()
	{
		// With nothing saved, a click on stage 2 does nothing. A click on stage 1 is ignored with
		// the camera at z -20.6 and loads scene 2 at -20.4, so the reach limit lies between these
		// distances.
		Open(1);
		Click(OnScreen(StagePosition(2)));
		Assert.Equal(1, Application.loadedLevel);
		Transform camera = GameObject.Find("Main Camera").transform;
		camera.position = new Vector3(0, 0, -20.6f);
		Click(OnScreen(StagePosition(1)));
		Assert.Equal(1, Application.loadedLevel);
		camera.position = new Vector3(0, 0, -20.4f);
		Click(OnScreen(StagePosition(1)));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EveryStageSavesUnderItsMarkersNumber()
	{
		// Stage n is scene n + 1, and finishing each of the thirty stages must save n under
		// SavedLevel n.
		for (int n = 1; n <= 30; n++)
		{
			Open(n + 1);
			GameObject.Find("Finish").SendMessage("OnTriggerStay", Find<Collider>("Car"));
			Engine.Run(1.6f);
			Assert.Equal(n, PlayerPrefs.GetInt("SavedLevel" + n));
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(15)]
	public void WithoutAMarkerTheStageKeepsItsInspectorNumber(int stage)
	{
		Application.LoadLevel(stage + 1);
		Engine.Frame();
		// With the marker turned off, the finish script's sayi keeps the 7 set through reflection.
		// Stages below 15 use callguitextre and the rest use callguitexture2, both looked up by
		// their names as strings.
		GameObject.Find(markers[stage - 1]).SetActive(false);
		MonoBehaviour end = (MonoBehaviour)GameObject.Find("Finish").GetComponent(stage < 15 ? "callguitextre" : "callguitexture2");
		end.GetType().GetField("sayi").SetValue(end, 7);
		Engine.Frame();
		Assert.Equal(7, end.GetType().GetField("sayi").GetValue(end));
	}

	[Fact]
	public void OnlyThePlayerFinishesTheStage()
	{
		Open(2);
		// A collider other than the car's on the finish does nothing: after 3 s there is no
		// banner, no save and no scene change.
		GameObject.Find("Finish").SendMessage("OnTriggerStay", Find<Collider>("Engel"));
		Engine.Run(3);
		Assert.False(Find<GUITexture>("Congratulations").enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GearsShiftUpAndDownButNotInReverse()
	{
		Open(2);
		// Front-wheel rpm of 800 shifts up to gear 1 and -800 keeps gear 1, while 300 drops back
		// to gear 0.
		Car.Wheel_FL.rpm = Car.Wheel_FR.rpm = 800;
		Hold(Centre("GasPedal"));
		Assert.Equal(1, Car.CurrentGear);
		Car.Wheel_FL.rpm = Car.Wheel_FR.rpm = -800;
		Hold(Centre("GasPedal"));
		Assert.Equal(1, Car.CurrentGear);
		Car.Wheel_FL.rpm = Car.Wheel_FR.rpm = 300;
		Hold(Centre("GasPedal"));
		Assert.Equal(0, Car.CurrentGear);
	}

	[Fact]
	public void TorqueIsCutAboveMaxSpeedAndPitchStopsAtTwo()
	{
		Open(2);
		Car.Wheel_FL.rpm = Car.Wheel_FR.rpm = 2000;
		// On the 3.6 scale, 42 reads 151.2 and 41 reads 147.6. At 42 the torque is 0 and pitch is
		// held at 2. At 41 the torque is 600 / 1.41 and pitch is 1 + 2000 × 1.41 / 3000 = 1.94.
		Find<Rigidbody>("Car").velocity = new Vector3(0, 0, 42);
		Hold(Centre("GasPedal"));
		Assert.Equal(0, Car.Wheel_FL.motorTorque);
		Assert.Equal(2, Car.GetComponent<AudioSource>().pitch);
		Find<Rigidbody>("Car").velocity = new Vector3(0, 0, 41);
		Hold(Centre("GasPedal"));
		Assert.Equal(600 / 1.41f, Car.Wheel_FL.motorTorque, 2);
		Assert.Equal(1 + 2000 * 1.41f / 3000, Car.GetComponent<AudioSource>().pitch, 4);
	}

	[Fact]
	public void SteeringWheelIsGrabbedOnItselfClampsIgnoresItsCentreAndSnapsToZero()
	{
		Open(2);
		DireksiyonAndroid wheel = Find<DireksiyonAndroid>("Direksiyon");
		wheel.maksimumDonusAcisi = 45;
		// A touch that begins 200 left of the hub turns nothing. One that begins above it clamps
		// at -45, and a move close to the centre is ignored. After release, 0.25 s would return 50
		// degrees, yet the angle ends at exactly 0 rather than past it.
		Touch((1, TouchPhase.Began, hub + new Vector2(-200, 100)));
		Touch((1, TouchPhase.Moved, hub + new Vector2(100, 0)));
		Assert.Equal(0, wheel.EgimiAl());
		Touch((1, TouchPhase.Began, hub + new Vector2(0, 100)));
		Touch((1, TouchPhase.Moved, hub + new Vector2(100, 0)));
		Assert.Equal(-45, wheel.EgimiAl());
		Touch((1, TouchPhase.Moved, hub + new Vector2(-10, -10)));
		Assert.Equal(-45, wheel.EgimiAl());
		Touch((1, TouchPhase.Ended, hub + new Vector2(-10, -10)));
		Input.touches = new Touch[0];
		Engine.Run(0.25f);
		Assert.Equal(0, wheel.EgimiAl());
	}

	[Fact]
	public void FormatTimePadsMinutesAndSecondsBelowTen()
	{
		Open(2);
		CountdownTimer timer = Find<CountdownTimer>("Timer");
		// 75.4 s shows as 01:15 with the fraction dropped, and 605 s shows as 10:05, each part
		// padded to two digits.
		timer.timeLeft = 75.4f;
		Assert.Equal("01:15", timer.FormatTime());
		timer.timeLeft = 605;
		Assert.Equal("10:05", timer.FormatTime());
	}

	[Fact]
	public void AntiRollBarPushesOnlyAGroundedWheel()
	{
		Open(2);
		AntiRollBar bar = Find<AntiRollBar>("Car");
		// With no ground hit on the right wheel, only one force is applied: 2500 upward at the
		// left wheel.
		bar.WheelR.groundHit = null;
		Engine.Frame();
		var force = Assert.Single(Find<Rigidbody>("Car").forces);
		Assert.Equal(2500, force.force.y, 1);
		Assert.Equal(bar.WheelL.transform.position, force.position);
	}

	[Fact]
	public void AnyEndingTouchReleasesPedalsAndLights()
	{
		Open(2);
		Vector2 brake = Centre("BrakePedal"), gas = Centre("GasPedal");
		Touch((0, TouchPhase.Stationary, brake), (1, TouchPhase.Stationary, gas));
		// A third finger ending away from the pedals releases both pedals, the lights,
		// motorInputTouch and the torques, even though the first two fingers are still down.
		Touch((0, TouchPhase.Stationary, brake), (1, TouchPhase.Stationary, gas), (2, TouchPhase.Ended, new Vector2(640, 600)));
		Assert.False(Find<Renderer>("BrakelightL").enabled);
		ButonScaleGas gasPedal = Find<ButonScaleGas>("GasPedal");
		ButonScaleBrake brakePedal = Find<ButonScaleBrake>("BrakePedal");
		Assert.True(gasPedal.GasPedal.texture == gasPedal.SmallButton && brakePedal.BrakePedal.texture == brakePedal.SmallButton);
		Assert.True(Car.motorInputTouch == 0 && Car.Wheel_FL.motorTorque == 0 && Car.Wheel_FL.brakeTorque == 0);
	}
}
