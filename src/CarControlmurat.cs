/// <summary>
/// Drives the front wheels from on-screen touch pedals and the DireksiyonAndroid steering wheel.
/// Each frame, Update turns touches into motorInputTouch, the forward/reverse toggle and the front
/// brake. It then derives speed and engine RPM, lets ShiftGears pick a gear, and sets sound pitch,
/// steering, front motor torque and rear brake torque. Awake and Start must find the GasPedal,
/// BrakePedal and Direksiyon objects before the first Update.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Vehicle/CarControlmurat")]
public class CarControlmurat : UnityEngine.MonoBehaviour {
	public UnityEngine.GUITexture GasButton;
	public UnityEngine.GUITexture BrakeButton;
	public int motorInputTouch;
	public UnityEngine.GUITexture ilerivites;
	public UnityEngine.GUITexture gerivites;
	public UnityEngine.WheelCollider Wheel_FL;
	public UnityEngine.WheelCollider Wheel_FR;
	public UnityEngine.WheelCollider Wheel_RL;
	public UnityEngine.WheelCollider Wheel_RR;
	/// <summary>
	/// CurrentGear indexes this array every frame, so it needs at least one entry and CurrentGear
	/// must stay within it.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque;
	public float MaxEngineRPM;
	public float MinEngineRPM;
	public float SteerAngle;
	public float Speed;
	public float maxSpeed;
	/// <summary>
	/// True makes the gas pedal give +1 (forward), and false gives -1 (reverse).
	/// </summary>
	public bool vitesmi;
	private float EngineRPM;
	private float motorInput;
	private DireksiyonAndroid direksiyonAndroid;
	public CarControlmurat() {
		this.EngineTorque = 600.0F;
		this.MaxEngineRPM = 3000.0F;
		this.MinEngineRPM = 1000.0F;
		this.SteerAngle = 10;
		this.maxSpeed = 150;
	}
	public virtual void Awake() {

		vitesmi = true;
		GasButton = UnityEngine.GameObject.Find("GasPedal").GetComponent<UnityEngine.GUITexture>();
		BrakeButton = UnityEngine.GameObject.Find("BrakePedal").GetComponent<UnityEngine.GUITexture>();
	}
	public virtual void Start() {

		// A GameObject named "Direksiyon" carrying a DireksiyonAndroid is required, because
		// steering reads it every frame.
		direksiyonAndroid = (DireksiyonAndroid) UnityEngine.GameObject.Find("Direksiyon").GetComponent("DireksiyonAndroid");
		motorInputTouch = 0;
	}
	public virtual void Update() {
		// Touches set the pedals and switch the gear toggles. The driving work below then runs once
		// a frame, with or without touches.
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (GasButton.HitTest(touch.position)) {
					if (vitesmi) {
						motorInputTouch = 1;
					} else {
						motorInputTouch = -1;
					}
				}
			} else if (touch.phase == UnityEngine.TouchPhase.Ended && GasButton != null) {
				// Any ending touch releases the gas, even one that was never on the pedal.
				motorInputTouch = 0;
			}
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (ilerivites.HitTest(touch.position)) {
					vitesmi = false;
					ilerivites.gameObject.SetActive(false);
					gerivites.gameObject.SetActive(true);
				} else if (touch.phase == UnityEngine.TouchPhase.Stationary) {
					if (gerivites.HitTest(touch.position)) {
						vitesmi = true;
						ilerivites.gameObject.SetActive(true);
						gerivites.gameObject.SetActive(false);
					}
				}
			}
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (BrakeButton.HitTest(touch.position)) {
					// Only the front wheels brake, and they keep 150 until some touch ends.
					Wheel_FL.brakeTorque = 150;
					Wheel_FR.brakeTorque = 150;
				}
			} else if (touch.phase == UnityEngine.TouchPhase.Ended && BrakeButton != null) {
				Wheel_FL.brakeTorque = 0;
				Wheel_FR.brakeTorque = 0;
			}
		}
		// The velocity in m/s times 3.6 gives km/h, so 25 m/s gives 90, which is checked against
		// maxSpeed.
		Speed = GetComponent<UnityEngine.Rigidbody>().velocity.magnitude * 3.6F;
		GetComponent<UnityEngine.Rigidbody>().drag = GetComponent<UnityEngine.Rigidbody>().velocity.magnitude / 100;
		//Check Speed
		EngineRPM = (Wheel_FL.rpm + Wheel_FR.rpm) / 2 * GearRatio[this.CurrentGear]; //EngineRPM = Average wheelRPM * Current Gear  
		ShiftGears(); // Shift Gears
		motorInput = motorInputTouch; // set motorpower to the current input
		// 1500 / 3000 gives pitch 1.5, and any RPM at or above the maximum is clamped to 2.
		GetComponent<UnityEngine.AudioSource>().pitch = (UnityEngine.Mathf.Abs(EngineRPM / MaxEngineRPM)) + 1.0F; //set audioPitch to the Engines RPM
		if (GetComponent<UnityEngine.AudioSource>().pitch > 2.0F) {
			GetComponent<UnityEngine.AudioSource>().pitch = 2.0F;
		} //Clamp pitch to 2
		// The steering wheel turns up to ±maksimumDonusAcisi, which gives up to ±SteerAngle here.
		Wheel_FL.steerAngle = SteerAngle * direksiyonAndroid.EgimiAl() / direksiyonAndroid.maksimumDonusAcisi;
		Wheel_FR.steerAngle = SteerAngle * direksiyonAndroid.EgimiAl() / direksiyonAndroid.maksimumDonusAcisi;
		if (Speed > maxSpeed) {
			Wheel_FL.motorTorque = 0;
			Wheel_FR.motorTorque = 0;
		} else {
			// The torque is divided by the ratio: 600 / 5 × 1 = 120.
			Wheel_FL.motorTorque = EngineTorque / GearRatio[this.CurrentGear] * motorInputTouch;
			Wheel_FR.motorTorque = EngineTorque / GearRatio[this.CurrentGear] * motorInputTouch;
		}
		// With no gas, or in reverse, the rear wheels hold 30 brake torque. The else-if is always
		// true when it is reached.
		if (motorInput <= 0) {
			Wheel_RL.brakeTorque = 30;
			Wheel_RR.brakeTorque = 30;
		} else if (motorInput >= 0) {
			Wheel_RL.brakeTorque = 0;
			Wheel_RR.brakeTorque = 0;
		}
	}
	/// <summary>
	/// At or above MaxEngineRPM it scans up from gear 0 for the first ratio that keeps front-left
	/// rpm times ratio below the maximum. For example, at 800 rpm with ratios {4, 3, 2}, 3200 fails
	/// and 2400 picks gear 1. If no gear fits, the gear stays the same.
	/// </summary>
	public virtual void ShiftGears() {
		int AppropriateGear;
		if (EngineRPM >= MaxEngineRPM) {
			AppropriateGear = this.CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++) {
				if (Wheel_FL.rpm * GearRatio[i] < MaxEngineRPM) { //Search through all gears, and select the first one that does not overrev the engine.
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		// Both checks use the same EngineRPM, so while Min is below Max only one of them can fire.
		if (EngineRPM <= MinEngineRPM) {
			AppropriateGear = this.CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--) {
				if (Wheel_FL.rpm * GearRatio[j] > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
}
