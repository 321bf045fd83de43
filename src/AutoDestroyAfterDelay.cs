/// <summary>
/// Destroys its own GameObject once the summed frame time reaches destroyAfter seconds, 2 unless
/// set otherwise.
/// </summary>
[System.Serializable]
public class AutoDestroyAfterDelay : UnityEngine.MonoBehaviour {
	public float destroyAfter;
	private float timer;
	public AutoDestroyAfterDelay() {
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
