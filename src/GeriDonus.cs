/// <summary>
/// Loads the level one index below the current one when this collider is clicked or while Escape is
/// held.
/// </summary>
[System.Serializable]
public class GeriDonus : UnityEngine.MonoBehaviour {
	public virtual void OnMouseDown() {
		UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel - 1);
	}
	public virtual void Update() {
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape)) {
			UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel - 1);
		}
	}
}
