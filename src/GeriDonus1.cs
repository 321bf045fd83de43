/// <summary>
/// Clicking this collider loads the level at build index 1.
/// </summary>
[System.Serializable]
public class GeriDonus1 : UnityEngine.MonoBehaviour {
	public virtual void OnMouseDown() {
		UnityEngine.Application.LoadLevel(1);
	}
}
