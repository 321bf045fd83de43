// The host's part of the example, on the engine stand-in of stubs/: the build settings, each scene
// built in code as its scene file would hold it (blank placeholder textures as art, the Inspector's
// values set here), and the player's input as the device would deliver it.
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>The stage markers that the stage-end scripts look for, stage 1 first.</summary>
	public static readonly string[] markers = {
		"Bolum1mi", "Bolum2mi", "Bolum3mu", "Bolum4mu", "Bolum5mi", "Bolum6mi", "Bolum7mi", "Bolum8mi", "Bolum9mu", "Bolum10mu",
		"Bolum11mi", "Bolum12mi", "Bolum13mu", "Bolum14mu", "Bolum15mi", "Bolum16mi", "Bolum17mi", "Bolum18mi", "Bolum19mu", "Bolum20mi",
		"Bolum21mi", "Bolum22mi", "Bolum23mu", "Bolum24mu", "Bolum25mi", "Bolum26mi", "Bolum27mi", "Bolum28mi", "Bolum29mu", "Bolum30mu" };
	static readonly string[] corners = { "FL", "FR", "RL", "RR" };

	/// <summary>The build settings: the title at 0, the menu at 1, "LEVEL1".."LEVEL30" after them.</summary>
	public static void Register()
	{
		Engine.Register(0, "Title", () => Add<GeriDonus1>("Play"));
		Engine.Register(1, "Menu", Menu);
		for (int n = 1; n <= 30; n++)
		{
			int stage = n;
			Engine.Register(n + 1, "LEVEL" + n, () => Stage(stage));
		}
	}

	static void Menu()
	{
		Add<Camera>("Main Camera", new Vector3(0, 0, -10)).gameObject.tag = "MainCamera";
		MenuLevelLock menu = Add<MenuLevelLock>("Menu");
		for (int n = 1; n <= 30; n++)
		{
			Set(menu, "level" + n + "Unlocked", Button("Level" + n + "Open", 0, 0, 64));
			Set(menu, "level" + n + "Locked", Button("Level" + n + "Lock", 0, 0, 64));
			Set(menu, "level" + n + "Collider", Add<Collider>("Level" + n + "Collider", StagePosition(n)).gameObject);
		}
		Add<Home>("Home");
		Add<GeriDonus>("Back");
	}

	static void Stage(int n)
	{
		new GameObject(markers[n - 1]);
		Pedal<ButonScaleGas>("GasPedal", 40);
		Pedal<ButonScaleBrake>("BrakePedal", 180);
		Add<DireksiyonAndroid>("Direksiyon").direksiyonTexture = Blank();
		GUITexture forward = Button("Forward", 40, 300, 80), reverse = Button("Reverse", 140, 300, 80);
		reverse.gameObject.SetActive(false);

		GameObject car = Add<Rigidbody>("Car").gameObject;
		car.tag = "Player";
		car.AddComponent<Collider>();
		car.AddComponent<AudioSource>();
		WheelCollider[] wheels = Wheels("Car");
		CarControlmurat control = car.AddComponent<CarControlmurat>();
		control.ilerivites = forward;
		control.gerivites = reverse;
		control.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
		for (int i = 0; i < 4; i++) Set(control, "Wheel_" + corners[i], wheels[i]);
		AntiRollBar antiRoll = car.AddComponent<AntiRollBar>();
		antiRoll.WheelL = wheels[0];
		antiRoll.WheelR = wheels[1];
		Brakelight brakelight = car.AddComponent<Brakelight>();
		brakelight.Lbrakelight = Add<Renderer>("BrakelightL").gameObject;
		brakelight.RBrakelight = Add<Renderer>("BrakelightR").gameObject;
		brakelight.Mbrakelight = Add<Renderer>("BrakelightM").gameObject;
		car.AddComponent<EngelScriptii>().Resim = Button("Crash", 0, 0, 720, false);

		Add<CountdownTimer>("Timer").newStyle = new GUIStyle();
		Add<Collider>("Engel", new Vector3(0, 0, 40));
		Add<WaveScroller>("Water").gameObject.AddComponent<Renderer>().material.SetVector("_WaveAndDistance", new Vector4(12, 3.6f, 1, 10));
		Add<AutoDestroyAfterDelay>("Dust");
		Add<DestroyTimerScript>("Sparks");

		GameObject finish = Add<Collider>("Finish", new Vector3(0, 0, 80)).gameObject;
		MonoBehaviour end = n <= 14 ? finish.AddComponent<callguitextre>() : finish.AddComponent<callguitexture2>();
		Set(end, "tebrikler", Button("Congratulations", 0, 0, 720, false));
		GUIText text = Add<GUIText>("CongratulationsText");
		text.enabled = false;
		Set(end, "yazi", text);
		Set(end, "level", 1f);

		if (n != 1) return;
		FlatTutorialCarScript kart = Add<FlatTutorialCarScript>("KeyboardCar", new Vector3(10, 0, 0));
		kart.gameObject.AddComponent<Rigidbody>();
		WheelCollider[] kartWheels = Wheels("Kart");
		for (int i = 0; i < 4; i++)
		{
			Set(kart, "wheel" + corners[i], kartWheels[i]);
			Set(kart, "wheel" + corners[i] + "Trans", new GameObject("KartMesh" + corners[i]).transform);
		}
	}

	/// <summary>Where stage n's collider stands: six to a row, 1.5 units apart, 10 units before the menu camera.</summary>
	public static Vector3 StagePosition(int n) => new Vector3((n - 1) % 6 * 1.5f - 3.75f, 3 - (n - 1) / 6 * 1.5f, 0);

	/// <summary>The screen point of a world point on the menu camera's plane (10 units of height across the screen).</summary>
	public static Vector3 OnScreen(Vector3 point) =>
		new Vector3(Screen.width / 2f + point.x * Screen.height / 10f, Screen.height / 2f + point.y * Screen.height / 10f, 0);

	/// <summary>The centre of a GUITexture's rectangle, where a finger presses it.</summary>
	public static Vector2 Centre(string name) => Find<GUITexture>(name).pixelInset.center;

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	/// <summary>One frame with these fingers on the screen.</summary>
	public static void Touch(params (int finger, TouchPhase phase, Vector2 at)[] fingers)
	{
		Input.touches = fingers.Select(f => new Touch { fingerId = f.finger, phase = f.phase, position = f.at }).ToArray();
		Engine.Frame();
	}

	/// <summary>A mouse click at the screen point, in one frame.</summary>
	public static void Click(Vector3 at)
	{
		Input.mousePosition = at;
		Input.buttonsDown.Add(0);
		Engine.Frame();
	}

	static T Add<T>(string name, Vector3 position = default) where T : Component, new()
	{
		GameObject o = new GameObject(name);
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	static Texture2D Blank() => new Texture2D(64, 64);

	/// <summary>A screen button: a square of size pixels from (x, y), counted from the bottom left.</summary>
	static GUITexture Button(string name, float x, float y, float size, bool enabled = true)
	{
		GUITexture button = Add<GUITexture>(name);
		button.texture = Blank();
		button.pixelInset = new Rect(x, y, size, size);
		button.enabled = enabled;
		return button;
	}

	static void Pedal<T>(string name, float x) where T : MonoBehaviour, new()
	{
		T pedal = Button(name, x, 20, 120).gameObject.AddComponent<T>();
		Set(pedal, "HighButton", Blank());
		Set(pedal, "SmallButton", Blank());
	}

	/// <summary>Four wheels, standing on the ground with the suspension half compressed.</summary>
	static WheelCollider[] Wheels(string car) => corners.Select((corner, i) =>
	{
		WheelCollider wheel = Add<WheelCollider>(car + "Wheel" + corner, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.3f, i < 2 ? 1.3f : -1.3f));
		wheel.groundHit = new WheelHit { point = wheel.transform.position - new Vector3(0, wheel.radius + wheel.suspensionDistance / 2, 0) };
		return wheel;
	}).ToArray();

	/// <summary>Sets an Inspector value of a script by the field's name.</summary>
	static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
