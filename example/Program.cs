// The example: plays one session of the game on the engine stand-in, with the touches, keys and
// clicks a player would give, and prints what the player would see, read off the scripts and the scene.
using System;
using System.Linq;
using UnityEngine;
using static Game;

// Register only fills the build settings; LoadLevel(0) asks for the title, which the engine builds
// at the end of the first frame that Run plays. Run(0.1f) plays six frames of 1/60 s.
Register();
Application.LoadLevel(0);
Engine.Run(0.1f);
Say($"Title screen (scene {Application.loadedLevel}); tap Play");
// The engine here has no mouse picking for OnMouseDown, so the message goes straight to every
// script on the Play object.
GameObject.Find("Play").SendMessage("OnMouseDown", null);
Engine.Run(0.1f);
ShowMenu();

Say("Tap stage 5, which is locked");
// Stage 5 stands at (2.25, 3, 0), which OnScreen maps to (802, 576) on the 1280 by 720 screen;
// ScreenPointToRay turns that point back into a ray through (2.25, 3). Click holds button 0 down
// for one frame only, since the engine clears it at each frame's end.
Click(OnScreen(StagePosition(5)));
Engine.Run(0.1f);
Console.WriteLine($"  still scene {Application.loadedLevel}: nothing loads");
Say("Tap stage 1");
Click(OnScreen(StagePosition(1)));
Engine.Run(0.1f);
// Game gives stages 1 to 14 a callguitextre on Finish, and later stages a callguitexture2.
Console.WriteLine($"  scene {Application.loadedLevel} loaded, stage marker {Find<callguitextre>("Finish").sayi}");

CarControlmurat car = Find<CarControlmurat>("Car");
Rigidbody body = Find<Rigidbody>("Car");
Vector2 gas = Centre("GasPedal"), brake = Centre("BrakePedal");
Say("Hold the gas pedal; the car gets going");
Touch((0, TouchPhase.Began, gas));
// Nothing is simulated, so the speed and wheel rpm that holding the pedal would bring are set by
// hand.
body.velocity = new Vector3(0, 0, 12);
car.Wheel_FL.rpm = car.Wheel_FR.rpm = 800;
// Thirty frames of 1/60 s make half a second with the pedal held.
for (int i = 0; i < 30; i++) Touch((0, TouchPhase.Stationary, gas));
Console.WriteLine($"  torque {car.Wheel_FL.motorTorque:0.#}, speed {car.Speed:0.#} km/h, gear {car.CurrentGear}, engine pitch {car.GetComponent<AudioSource>().pitch:0.##}, gas pedal large: {Find<GUITexture>("GasPedal").texture == Find<ButonScaleGas>("GasPedal").HighButton}");

Say("Keep the gas held; turn the wheel to the right with another finger, then let it go");
DireksiyonAndroid wheel = Find<DireksiyonAndroid>("Direksiyon");
// The centre of this rectangle is (1077, 203) at 1280 wide. Finger 1 starts 100 pixels above it
// and moves 100 to its right, a quarter turn clockwise.
Rect wheelRect = new Rect(Screen.width - 331, 75, 256, 256);
Vector2 hub = wheelRect.center;
// Touch replaces all touches for its frame, so finger 0 must be listed again in each call to keep
// the gas held.
Touch((0, TouchPhase.Stationary, gas), (1, TouchPhase.Began, hub + new Vector2(0, 100)));
Touch((0, TouchPhase.Stationary, gas), (1, TouchPhase.Moved, hub + new Vector2(100, 0)));
Console.WriteLine($"  wheel turned {wheel.EgimiAl():0.#} degrees, front steer angle {car.Wheel_FL.steerAngle:0.#}");
Touch((0, TouchPhase.Stationary, gas), (1, TouchPhase.Ended, hub + new Vector2(100, 0)));
for (int i = 0; i < 30; i++) Touch((0, TouchPhase.Stationary, gas));
Console.WriteLine($"  let go, after 0.5 s: wheel {wheel.EgimiAl():0.#} degrees, steer angle {car.Wheel_FL.steerAngle:0.#}");
// Rigidbody forces are cleared before each FixedUpdate, so these are the last frame's. With none,
// DefaultIfEmpty makes the largest 0.
Console.WriteLine($"  anti-roll bar, both front wheels level: {body.forces.Count} forces of {body.forces.Select(f => f.force.magnitude).DefaultIfEmpty().Max():0}");
// Each wheel was built with its hit 0.65 below it, the radius of 0.5 plus half the 0.3 suspension.
// A hit 0.75 down leaves the left front 0.1 lower than the right.
car.Wheel_FL.groundHit = new WheelHit { point = car.Wheel_FL.transform.position - new Vector3(0, 0.75f, 0) };
Touch((0, TouchPhase.Stationary, gas));
Console.WriteLine($"  in a curve, the left wheel's spring stretched: forces {string.Join(" and ", body.forces.Select(f => f.force))}");

Say("Lift the gas; hold the brake, then release it");
Touch((0, TouchPhase.Ended, gas));
for (int i = 0; i < 10; i++) Touch((0, TouchPhase.Stationary, brake));
Console.WriteLine($"  brake lights on: {Find<Renderer>("BrakelightM").enabled}, brake pedal large: {Find<GUITexture>("BrakePedal").texture == Find<ButonScaleBrake>("BrakePedal").HighButton}, front brakes {car.Wheel_FL.brakeTorque}, rear brakes {car.Wheel_RL.brakeTorque}");
Touch((0, TouchPhase.Ended, brake));
Console.WriteLine($"  released: brake lights on: {Find<Renderer>("BrakelightM").enabled}, brake pedal large: {Find<GUITexture>("BrakePedal").texture == Find<ButonScaleBrake>("BrakePedal").HighButton}, front brakes {car.Wheel_FL.brakeTorque}");

Say("Tap the forward toggle for reverse, hold the gas, then tap the reverse toggle");
// Forward's inset (40, 300, 80) centres at (80, 340), and reverse's (140, 300, 80) at (180, 340).
// Each tap is a held frame followed by an Ended one.
Vector2 forward = car.ilerivites.pixelInset.center, reverse = car.gerivites.pixelInset.center;
Touch((0, TouchPhase.Stationary, forward));
Touch((0, TouchPhase.Ended, forward));
Console.WriteLine($"  forward gear: {car.vitesmi}, reverse toggle shown: {car.gerivites.gameObject.active}");
Touch((0, TouchPhase.Stationary, gas));
Console.WriteLine($"  torque {car.Wheel_FL.motorTorque:0.#}, rear brakes {car.Wheel_RL.brakeTorque}");
Touch((0, TouchPhase.Stationary, reverse));
Touch((0, TouchPhase.Ended, reverse));
Console.WriteLine($"  forward gear: {car.vitesmi}, forward toggle shown: {car.ilerivites.gameObject.active}");
// Input.touches keeps its last value between frames, so it is emptied before the keyboard part.
Input.touches = new Touch[0];

Say("Drive the keyboard car: up arrow and a little left");
FlatTutorialCarScript kart = Find<FlatTutorialCarScript>("KeyboardCar");
// The axes stay set through all fifteen frames of Run(0.25f) until they are cleared.
Input.axes["Vertical"] = 1;
Input.axes["Horizontal"] = -0.5f;
kart.wheelRL.rpm = kart.wheelRR.rpm = 60;
kart.wheelFL.rpm = kart.wheelFR.rpm = 30;
Engine.Run(0.25f);
Input.axes.Clear();
Console.WriteLine($"  rear torque {kart.wheelRL.motorTorque}, front steer {kart.wheelFL.steerAngle}, centre of mass {kart.GetComponent<Rigidbody>().centerOfMass}");
Console.WriteLine($"  wheel meshes turned: front-left {kart.wheelFLTrans.localEulerAngles}, rear-left {kart.wheelRLTrans.localEulerAngles}");

Say("Look around the stage for half a second");
Engine.Run(0.5f);
// GUI.drawn holds only the latest frame's OnGUI drawing; the first text in it is read as the
// timer.
Console.WriteLine($"  timer shows {GUI.drawn.Select(d => d.content).OfType<string>().First()}");
Console.WriteLine($"  waves at {Find<Renderer>("Water").material.GetVector("_WaveAndDistance")}");
// Find skips destroyed objects and those already removed from the scene, so null means each one is
// gone.
Console.WriteLine($"  dust and sparks gone after their 2 s: {GameObject.Find("Dust") == null && GameObject.Find("Sparks") == null}");

Say("Crash into the obstacle");
// No physics runs, so the collision is sent by hand with the obstacle as the other object.
GameObject.Find("Car").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Engel") });
Engine.Frame();
Console.WriteLine($"  crash image shown: {Find<GUITexture>("Crash").enabled}");
// Run(1.1f) plays 66 frames. A coroutine waiting on WaitForSeconds counts them in deltaTime, which
// Time.timeScale scales.
Engine.Run(1.1f);
Console.WriteLine($"  stage reloaded (scene {Application.loadedLevel}), timer shows {GUI.drawn.Select(d => d.content).OfType<string>().First()}");

Say("Drive into the finish zone");
Finish();
Engine.Run(1.6f);
Console.WriteLine($"  congratulations shown: {Find<GUITexture>("Congratulations").enabled}, saved SavedLevel1 = {PlayerPrefs.GetInt("SavedLevel1")}");
Engine.Run(1f);
ShowMenu();

// The stages run from 2 to 15. Stage 15 is the first whose Finish carries callguitexture2.
for (int n = 2; n <= 15; n++)
{
	Click(OnScreen(StagePosition(n)));
	// A requested scene is built at the end of a frame, and its scripts get Awake and Start only
	// in the next frame. This frame readies the stage before Finish.
	Engine.Frame();
	Finish();
	Engine.Run(2.6f);
	Say($"Stage {n} finished; SavedLevel{n} = {PlayerPrefs.GetInt("SavedLevel" + n)}");
	ShowMenu();
}

Say("Tap Home");
GameObject.Find("Home").SendMessage("OnMouseDown", null);
Engine.Frame();
Console.WriteLine($"  scene {Application.loadedLevel}, time scale {Time.timeScale}");
GameObject.Find("Play").SendMessage("OnMouseDown", null);
Engine.Frame();
Say($"Play again to the menu (scene {Application.loadedLevel}), then press Escape");
Input.keys.Add(KeyCode.Escape);
Engine.Frame();
Input.keys.Clear();
Console.WriteLine($"  back to scene {Application.loadedLevel}");

static void Say(string step) => Console.WriteLine("> " + step);

// This sends OnTriggerStay to every script on the Finish object, with the car's collider as the
// argument.
static void Finish() => GameObject.Find("Finish").SendMessage("OnTriggerStay", Find<Collider>("Car"));

static void ShowMenu()
{
	MenuLevelLock menu = Find<MenuLevelLock>("Menu");
	// GetField with no binding flags finds only public fields. A stage counts as open when its
	// Unlocked button is enabled.
	var open = Enumerable.Range(1, 30).Where(n => ((GUITexture)typeof(MenuLevelLock).GetField("level" + n + "Unlocked").GetValue(menu)).enabled);
	Console.WriteLine($"  menu (scene {Application.loadedLevel}): open stages {string.Join(" ", open)}; the rest locked");
}
