/// <summary>
/// Pushes the two sides of the rigidbody in opposite directions each physics step, in proportion to
/// the difference in suspension travel between a left and a right wheel. A wheel that is off the
/// ground counts as fully extended and gets no force.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("Vehicle/AntiRollBar")]
public class AntiRollBar : UnityEngine.MonoBehaviour {
	public UnityEngine.WheelCollider WheelL;
	public UnityEngine.WheelCollider WheelR;
	public float AntiRoll;
	public AntiRollBar() {
		this.AntiRoll = 5000.0F;
	}
	public virtual void FixedUpdate() {
		UnityEngine.WheelHit hit;
		float travelL = 1.0F;
		float travelR = 1.0F;
		bool groundedL = WheelL.GetGroundHit(out hit);
		// Travel runs from 0 when fully compressed to 1 when fully extended: a contact 0.45 below
		// the hub, with radius 0.35 and suspensionDistance 0.2, gives (0.45 - 0.35) / 0.2 = 0.5.
		if (groundedL) travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR) travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		// With travelL 0.2 and travelR 0.8 this is -3000, so the compressed left side is pushed up
		// by 3000 and the right side down by 3000.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		if (groundedL) GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
		if (groundedR) GetComponent<UnityEngine.Rigidbody>().AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
	}
}
