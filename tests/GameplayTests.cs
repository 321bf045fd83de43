/*
 * Drives the game's scenes through xUnit tests. Each test class derives from SceneTest, whose
 * constructor calls Engine.Reset and then Register. A test opens a scene by index and feeds it
 * touches, sent messages, axes or elapsed time. It then asserts on component fields, drawn GUI
 * content, PlayerPrefs or Application.loadedLevel. PlayerPrefs, Input, Time and Application are
 * static state shared by every test, so the assembly attribute below turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scenes of the example, on a stand-in reset for each test.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// Screen point that the steering tests measure their touch offsets from.
	/// </summary>
	protected static readonly Vector2 hub = new Vector2(1077, 203);

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and calls Reset
	/// before Register. Each test then starts from the state these two calls set up, whatever ran
	/// before it.
	/// </summary>
	protected SceneTest()
	{
		Engine.Reset();
		Register();
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	protected static void Open(int index)
	{
		Application.LoadLevel(index);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// Looked up again on every access, so after a scene reload it returns the car in the new
	/// scene.
	/// </summary>
	protected static CarControlmurat Car => Find<CarControlmurat>("Car");

	/// <summary>One frame with a finger held still at the point.</summary>
	protected static void Hold(Vector2 at) => Touch((0, TouchPhase.Stationary, at));

	/// <summary>
	/// Swaps Console.Out for a StringWriter while the action runs and returns what was written. The
	/// finally block puts the previous writer back even if the action throws, so later tests still
	/// write to the real console.
	/// </summary>
	protected static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}

public class GameplayTests : SceneTest
{
	/// <summary>
	/// Saving stage 1 opens stage 2 but leaves stage 3 locked. A click on stage 2 loads scene 3,
	/// because stage n is scene n + 1 and scene 1 is the menu.
	/// </summary>
	[Fact]
	public void MenuOpensSavedStagesAndLoadsTheClickedOne()
	{
		PlayerPrefs.SetInt("SavedLevel1", 1);
		Open(1);
		MenuLevelLock menu = Find<MenuLevelLock>("Menu");
		Assert.True(menu.level2Unlocked.enabled && menu.level2Collider.active);
		Assert.True(menu.level3Locked.enabled && !menu.level3Collider.active);
		Click(OnScreen(StagePosition(2)));
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// Checks one early and one late stage. The banner is still hidden at 1.4 s and shown by 1.6 s.
	/// By then the stage number is saved under its key, and after one more second menu scene 1 is
	/// loaded.
	/// </summary>
	[Theory]
	[InlineData(3, "SavedLevel3")]
	[InlineData(16, "SavedLevel16")]
	public void FinishingAStageSavesItAndReturnsToTheMenu(int stage, string key)
	{
		Open(stage + 1);
		GameObject.Find("Finish").SendMessage("OnTriggerStay", Find<Collider>("Car"));
		Engine.Run(1.4f);
		Assert.False(Find<GUITexture>("Congratulations").enabled);
		Engine.Run(0.2f);
		Assert.True(Find<GUITexture>("Congratulations").enabled && Find<GUIText>("CongratulationsText").enabled);
		Assert.Equal(stage, PlayerPrefs.GetInt(key));
		Engine.Run(1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GasPedalDrivesTheFrontWheels()
	{
		Open(2);
		Find<Rigidbody>("Car").velocity = new Vector3(0, 0, 10);
		Hold(Centre("GasPedal"));
		Assert.Equal(600 / 4.31f, Car.Wheel_FL.motorTorque, 3);
		// A velocity of 10 along z reads as 36, a factor of 3.6, and the front-left wheel gets 600
		// / 4.31 of torque.
		Assert.Equal(36, Car.Speed, 3);
		Assert.Equal(0.1f, Find<Rigidbody>("Car").drag, 5);
		Assert.Equal(0, Car.Wheel_RL.brakeTorque);
		// Tapping ilerivites clears vitesmi and shows gerivites in its place. The same pedal then
		// gives the same torque with the sign flipped, and tapping gerivites switches back.
		Hold(Car.ilerivites.pixelInset.center);
		Assert.True(!Car.vitesmi && Car.gerivites.gameObject.active && !Car.ilerivites.gameObject.active);
		Hold(Centre("GasPedal"));
		Assert.Equal(-600 / 4.31f, Car.Wheel_FL.motorTorque, 3);
		Hold(Car.gerivites.pixelInset.center);
		Assert.True(Car.vitesmi && Car.ilerivites.gameObject.active);
	}

	[Fact]
	public void SteeringWheelTurnsTheCarAndReturnsToCentre()
	{
		Open(2);
		DireksiyonAndroid wheel = Find<DireksiyonAndroid>("Direksiyon");
		Touch((1, TouchPhase.Began, hub + new Vector2(0, 100)));
		Touch((1, TouchPhase.Moved, hub + new Vector2(100, 0)));
		// Moving the finger from above the hub to its right is a quarter turn, read as -90. The
		// front wheel steers -90 × 10 / 500 = -1.8.
		Assert.Equal(-90, wheel.EgimiAl(), 3);
		Assert.Equal(-1.8f, Car.Wheel_FR.steerAngle, 3);
		var drawn = GUI.drawn.Single(d => d.content == wheel.direksiyonTexture);
		// The GUI matrix of the wheel texture must carry the point (1077, 389) to (1205, 517).
		// This checks that the texture is drawn turned by the input angle.
		Vector3 top = drawn.matrix.MultiplyPoint(new Vector3(1077, 389, 0));
		Assert.True(Math.Abs(top.x - (1077 + 128)) < 0.01f && Math.Abs(top.y - 517) < 0.01f);
		Touch((1, TouchPhase.Ended, hub + new Vector2(100, 0)));
		// Emptying the touches stops the Ended touch from being seen again, so during Run no
		// finger is down and the wheel returns.
		Input.touches = new Touch[0];
		Engine.Run(0.25f);
		// Released, the wheel moves back 200 degrees per second. The expected value counts 15
		// frames at 60 per second in 0.25 s: 200 × 15 / 60 = 50, so -90 becomes -40. Steering
		// keeps the same 10 / 500 ratio.
		Assert.Equal(-90 + 200 * 15 / 60f, wheel.EgimiAl(), 2);
		Assert.Equal(wheel.EgimiAl() * 10 / 500, Car.Wheel_FR.steerAngle, 3);
	}

	[Fact]
	public void BrakeLightsFollowTheBrakePedal()
	{
		Open(2);
		Assert.False(Find<Renderer>("BrakelightL").enabled);
		// Holding the brake lights all three lamps and puts 150 of brake torque on the front
		// wheels. Ending the touch turns them off and sets the torque back to 0.
		Hold(Centre("BrakePedal"));
		Assert.True(Find<Renderer>("BrakelightL").enabled && Find<Renderer>("BrakelightR").enabled && Find<Renderer>("BrakelightM").enabled);
		Assert.Equal(150, Car.Wheel_FL.brakeTorque);
		Touch((0, TouchPhase.Ended, Centre("BrakePedal")));
		Assert.False(Find<Renderer>("BrakelightM").enabled);
		Assert.Equal(0, Car.Wheel_FR.brakeTorque);
	}

	[Fact]
	public void PedalsGrowWhileHeld()
	{
		Open(2);
		ButonScaleGas gas = Find<ButonScaleGas>("GasPedal");
		ButonScaleBrake brake = Find<ButonScaleBrake>("BrakePedal");
		Assert.True(gas.GasPedal.texture == gas.SmallButton && brake.BrakePedal.texture == brake.SmallButton);
		Touch((0, TouchPhase.Stationary, Centre("GasPedal")), (1, TouchPhase.Stationary, Centre("BrakePedal")));
		Assert.True(gas.GasPedal.texture == gas.HighButton && brake.BrakePedal.texture == brake.HighButton);
		// Both pedals show their large texture while two fingers hold them. Ending only the gas
		// finger returns both to the small texture.
		Touch((0, TouchPhase.Ended, Centre("GasPedal")));
		Assert.True(gas.GasPedal.texture == gas.SmallButton && brake.BrakePedal.texture == brake.SmallButton);
	}

	[Fact]
	public void AntiRollBarPushesTheWheelsApart()
	{
		Open(2);
		AntiRollBar bar = Find<AntiRollBar>("Car");
		// Setting the left wheel's hit 0.59 below its transform makes one frame push +1000 up at
		// the first point and -1000 at the right wheel's position.
		bar.WheelL.groundHit = new WheelHit { point = bar.WheelL.transform.position - new Vector3(0, 0.59f, 0) };
		Engine.Frame();
		var forces = Find<Rigidbody>("Car").forces;
		Assert.Equal(2, forces.Count);
		Assert.Equal(1000, forces[0].force.y, 1);
		Assert.Equal(-1000, forces[1].force.y, 1);
		Assert.Equal(bar.WheelR.transform.position, forces[1].position);
	}

	[Fact]
	public void KeyboardCarDrivesAndTurnsItsWheels()
	{
		Open(2);
		FlatTutorialCarScript kart = Find<FlatTutorialCarScript>("KeyboardCar");
		// Vertical 0.5 gives 25 of motor torque to the rear wheels, and Horizontal 1 steers the
		// front wheels by 10. An rpm of 60 is one turn a second, so in 0.25 s the rear-right wheel
		// model turns 360 × 0.25 = 90 degrees. The front wheel, with no rpm, stays at 0.
		Input.axes["Vertical"] = 0.5f;
		Input.axes["Horizontal"] = 1;
		kart.wheelRR.rpm = 60;
		Engine.Frame(0.25f);
		Assert.Equal(-0.9f, kart.GetComponent<Rigidbody>().centerOfMass.y);
		Assert.True(kart.wheelRL.motorTorque == 25 && kart.wheelRR.motorTorque == 25 && kart.wheelFR.steerAngle == 10);
		Assert.Equal(90, kart.wheelRRTrans.localEulerAngles.x, 3);
		Assert.Equal(0, kart.wheelFRTrans.localEulerAngles.x);
		Assert.Equal(10, kart.wheelFLTrans.localEulerAngles.y);
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndEndsTheGame()
	{
		Open(2);
		CountdownTimer timer = Find<CountdownTimer>("Timer");
		Engine.Run(1.5f);
		// After 1.5 s the only string drawn is 00:58, in a style of font size 50.
		Assert.Equal("00:58", GUI.drawn.Select(d => d.content).OfType<string>().Single());
		Assert.Equal(50, timer.newStyle.fontSize);
		// With 0.01 s left, the game-over text is expected in the console output of the second
		// frame, which Logged captures.
		timer.timeLeft = 0.01f;
		Engine.Frame();
		Assert.Contains("Oyun Bitti! Game Over", Logged(() => Engine.Frame()));
	}

	[Fact]
	public void CrashIntoTheObstacleReloadsTheStage()
	{
		Open(3);
		GameObject car = GameObject.Find("Car");
		// Hitting Finish leaves the crash image hidden, and only hitting Engel shows it. After 1.1
		// s scene 3 is loaded again with a new Car object and the image hidden.
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Finish") });
		Assert.False(Find<GUITexture>("Crash").enabled);
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Engel") });
		Assert.True(Find<GUITexture>("Crash").enabled);
		Engine.Run(1.1f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.NotSame(car, GameObject.Find("Car"));
		Assert.False(Find<GUITexture>("Crash").enabled);
	}

	[Fact]
	public void EffectsAreRemovedAfterTwoSeconds()
	{
		Open(2);
		// Dust and Sparks still exist at 1.9 s and are gone once 2 s have passed.
		Engine.Run(1.9f);
		Assert.True(GameObject.Find("Dust") && GameObject.Find("Sparks"));
		Engine.Run(0.1f);
		Assert.Null(GameObject.Find("Dust"));
		Assert.Null(GameObject.Find("Sparks"));
	}

	[Fact]
	public void WavesDrift()
	{
		Open(2);
		Engine.Run(0.5f);
		// After 0.5 s the water material's wave vector has x above 12, y below 3.6 and w exactly
		// 10.
		Vector4 waves = Find<Renderer>("Water").material.GetVector("_WaveAndDistance");
		Assert.True(waves.x > 12 && waves.y < 3.6f && waves.w == 10);
	}

	[Fact]
	public void NavigationButtonsLoadTheirScenes()
	{
		Open(0);
		GameObject.Find("Play").SendMessage("OnMouseDown", null);
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		// Time.timeScale is set to 0 so the Home button can be seen to set it back to 1 as it
		// returns to scene 0. Back and the Escape key on the menu also return to scene 0.
		Time.timeScale = 0;
		GameObject.Find("Home").SendMessage("OnMouseDown", null);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Open(1);
		GameObject.Find("Back").SendMessage("OnMouseDown", null);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Open(1);
		Input.keys.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}
}
