/// <summary>
/// A click resets timeScale to 1, so a paused game runs again, then loads level 0.
/// </summary>
[System.Serializable]
public class Home : UnityEngine.MonoBehaviour {
	public virtual void OnMouseDown() {
		UnityEngine.Time.timeScale = 1.0F;
		UnityEngine.Application.LoadLevel(0);
		UnityEngine.Debug.Log("1.level yüklendi");
	}
}
