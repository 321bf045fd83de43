/// <summary>
/// Shows HighButton on this object's own GUITexture while a touch rests still on the BrakePedal
/// texture, and SmallButton once any touch ends.
/// </summary>
[System.Serializable]
public class ButonScaleBrake : UnityEngine.MonoBehaviour {
	public UnityEngine.Texture2D HighButton;
	public UnityEngine.GUITexture BrakePedal;
	public UnityEngine.Texture2D SmallButton;
	public virtual void Start() {
		GetComponent<UnityEngine.GUITexture>().texture = SmallButton;
	}
	public virtual void Awake() {

		// Awake runs before Start, so the pedal is found before the first Update, and an object
		// named "BrakePedal" must exist by then.
		BrakePedal = UnityEngine.GameObject.Find("BrakePedal").GetComponent<UnityEngine.GUITexture>();
	}
	public virtual void Update() {
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches) {
			if (touch.phase == UnityEngine.TouchPhase.Stationary) {
				if (BrakePedal.HitTest(touch.position)) {
					GetComponent<UnityEngine.GUITexture>().texture = HighButton; //BUTTON CHANGES
				}
			} else if (touch.phase == UnityEngine.TouchPhase.Ended && BrakePedal != null) {
				GetComponent<UnityEngine.GUITexture>().texture = SmallButton; //BUTTON CHANGES
			}
		}
	}
}
