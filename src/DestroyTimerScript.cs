/// <summary>
/// Adds each frame's time to a timer and destroys the owning GameObject when it reaches
/// destroyAfter, 2 seconds by default.
/// </summary>
[System.Serializable]
public class DestroyTimerScript : UnityEngine.MonoBehaviour {
	public float destroyAfter;
	private float timer;
	public DestroyTimerScript() {
		this.destroyAfter = 2;
	}
	public virtual void Start() {
		
	}
	public virtual void Update() {
		timer += UnityEngine.Time.deltaTime;
		if (destroyAfter <= timer) {
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
