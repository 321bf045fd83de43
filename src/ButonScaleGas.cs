/// <summary>
/// Shows HighButton on this object's own GUITexture while a touch rests still on the GasPedal
/// texture, and SmallButton once any touch ends.
/// </summary>
[System.Serializable]
public class ButonScaleGas : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture2D HighButton;
	public UnityEngine.GUITexture GasPedal;
	public UnityEngine.Texture2D SmallButton;
	public virtual void Start() {
		GetComponent<UnityEngine.GUITexture>().texture = SmallButton;
	}
	public virtual void Awake() {

		// Awake runs before Start, so the pedal is found before the first Update, and an object
		// named "GasPedal" must exist by then.
		GasPedal = UnityEngine.GameObject.Find("GasPedal").GetComponent<UnityEngine.GUITexture>();
	}
	public virtual void Update() {
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (GasPedal.HitTest(touch.position)) {
					GetComponent<UnityEngine.GUITexture>().texture = HighButton; //BUTTON CHANGES
				}
			} else if (touch.phase == UnityEngine.TouchPhase.Ended && GasPedal != null) {
				GetComponent<UnityEngine.GUITexture>().texture = SmallButton; //BUTTON CHANGES
			}
		}
	}
}
