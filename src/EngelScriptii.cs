/// <summary>
/// On colliding with an object named "Engel", shows the Resim texture, waits one second, then
/// reloads the current level.
/// </summary>
[System.Serializable]
public class EngelScriptii : UnityEngine.MonoBehaviour {
	public UnityEngine.GUITexture Resim;
	public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision col) {
		if (col.gameObject.name == "Engel") {
			Resim.enabled = true;
			yield return new UnityEngine.WaitForSeconds(1);
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
		}
	}
}
