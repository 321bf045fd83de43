/// <summary>
/// Turns three brake-light renderers on while a touch rests still on the GUI texture of the object
/// named BrakePedal, and off again when a touch ends. Awake finds the pedal, Start hides the
/// lights, and Update checks every touch each frame.
/// </summary>
[System.Serializable]
public class Brakelight : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject Lbrakelight;
	public UnityEngine.GameObject RBrakelight;
	public UnityEngine.GameObject Mbrakelight;
	public UnityEngine.GUITexture BrakeButton;
	public virtual void Awake() {

		// A GameObject named exactly "BrakePedal" with a GUITexture must exist when this wakes,
		// because Find returns null otherwise and the GetComponent call throws.
		BrakeButton = UnityEngine.GameObject.Find("BrakePedal").GetComponent<UnityEngine.GUITexture>();
	}
	public virtual void Start() {
		//disable brake lights
		Lbrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
		RBrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
		Mbrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
	}
	public virtual void Update() {
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			// Only stationary touches light the lamps, so a finger sliding across the pedal
			// neither turns them on nor clears them.
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (BrakeButton.HitTest(touch.position)) {
					Lbrakelight.GetComponent<UnityEngine.Renderer>().enabled = true;
					RBrakelight.GetComponent<UnityEngine.Renderer>().enabled = true;
					Mbrakelight.GetComponent<UnityEngine.Renderer>().enabled = true;
				}
			} else if (touch.phase == UnityEngine.TouchPhase.Ended && BrakeButton != null) {
				// Any touch that ends anywhere on screen clears the lights, even one that was
				// never on the pedal.
				Lbrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
				RBrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
				Mbrakelight.GetComponent<UnityEngine.Renderer>().enabled = false;
			}
		}
	}
}
