[System.Serializable]
public class WaveScroller : UnityEngine.MonoBehaviour {
	public virtual void Start() {
		
	}

	public virtual void Update() {
		// Random.value gives a new speed every frame, so the drift jitters. The step is
		// proportional to w, the distance term. For example, w = 10 at 60 fps moves x by up to
		// about 0.08 per frame.
		UnityEngine.Vector4 waveAndDistance = GetComponent<UnityEngine.Renderer>().material.GetVector("_WaveAndDistance"); 
		// We have (xy) as wave direction in our shader (amongst other stuff), so just overwrite current values! 
		float distance = waveAndDistance.w; 
		// x grows while y shrinks, so the waves drift diagonally.
		waveAndDistance.x += UnityEngine.Time.deltaTime * 0.5f * distance * UnityEngine.Random.value;
		waveAndDistance.y -= UnityEngine.Time.deltaTime * 0.5f * distance * UnityEngine.Random.value;
		GetComponent<UnityEngine.Renderer>().material.SetVector("_WaveAndDistance", new UnityEngine.Vector4(waveAndDistance.x, waveAndDistance.y, waveAndDistance.z, waveAndDistance.w));
	}
}
