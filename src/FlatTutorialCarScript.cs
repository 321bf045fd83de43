/// <summary>
/// Applies rear torque and front steering from the Vertical and Horizontal axes in FixedUpdate.
/// Update spins each wheel mesh at its collider's rpm and yaws the front-left mesh to its steer
/// angle.
/// </summary>
[System.Serializable]
public class FlatTutorialCarScript : UnityEngine.MonoBehaviour {
	public UnityEngine.WheelCollider wheelFL;
	public UnityEngine.WheelCollider wheelFR;
	public UnityEngine.WheelCollider wheelRL;
	public UnityEngine.WheelCollider wheelRR;
	public float maxTorque;
	public UnityEngine.Transform wheelFLTrans;
	public UnityEngine.Transform wheelFRTrans;
	public UnityEngine.Transform wheelRLTrans;
	public UnityEngine.Transform wheelRRTrans;
	public FlatTutorialCarScript() {
		this.maxTorque = 50;
	}
	public virtual void Start() {
		// Sets the local centre-of-mass height to -0.9 while keeping its x and z.
		float centroirMassSet = -0.9F;
		UnityEngine.Vector3 centroidMass = GetComponent<UnityEngine.Rigidbody>().centerOfMass;
		centroidMass.y = centroirMassSet;
		GetComponent<UnityEngine.Rigidbody>().centerOfMass = centroidMass;
	}
	public virtual void FixedUpdate() {
		// The axes range from -1 to 1, so torque spans ±maxTorque (50 by default) and steering
		// spans ±10 degrees.
		wheelRR.motorTorque = maxTorque * UnityEngine.Input.GetAxis("Vertical");
		wheelRL.motorTorque = maxTorque * UnityEngine.Input.GetAxis("Vertical");
		wheelFL.steerAngle = 10 * UnityEngine.Input.GetAxis("Horizontal");
		wheelFR.steerAngle = 10 * UnityEngine.Input.GetAxis("Horizontal");
	}
	public virtual void Update() {
		// rpm / 60 * 360 gives degrees per second. For example, 120 rpm gives 720 deg/s, about 12
		// degrees per frame at 60 fps. Each mesh spins at its own collider's rpm.
		wheelFLTrans.Rotate(wheelFL.rpm / 60 * 360 * UnityEngine.Time.deltaTime, 0, 0);
		wheelRLTrans.Rotate(wheelRL.rpm / 60 * 360 * UnityEngine.Time.deltaTime, 0, 0);
		wheelFRTrans.Rotate(wheelFR.rpm / 60 * 360 * UnityEngine.Time.deltaTime, 0, 0);
		wheelRRTrans.Rotate(wheelRR.rpm / 60 * 360 * UnityEngine.Time.deltaTime, 0, 0);
		// Only the yaw of the front-left mesh is replaced; the x spin applied above is kept.
		float turnAngle = wheelFL.steerAngle;
		UnityEngine.Vector3 newAngle = wheelFLTrans.localEulerAngles;
		newAngle.y = turnAngle;
		wheelFLTrans.localEulerAngles = newAngle;
	}
}
