/// <summary>
/// Draws an on-screen steering wheel. A touch that begins inside its square grabs it, and while
/// that finger stays down, changes in its angle around the centre turn direksiyonEgim, clamped to
/// ±maksimumDonusAcisi. Once released, the wheel returns toward zero at direksiyonDuzelmeHizi
/// degrees per second. EgimiAl exposes the angle, and OnGUI draws the texture rotated by it.
/// </summary>
[System.Serializable]
public class DireksiyonAndroid : UnityEngine.MonoBehaviour {
	public float maksimumDonusAcisi;
	public float direksiyonEbat;
	public UnityEngine.Vector2 deltaPivot;
	public float direksiyonDuzelmeHizi;
	public UnityEngine.Texture2D direksiyonTexture;
	private float direksiyonEgim;
	private bool direksiyonTutuluyor;
	private UnityEngine.Rect direksiyonKonum;
	private UnityEngine.Vector2 direksiyonMerkez;
	private float direksiyonEskiEgim;
	private int parmakId;
	public DireksiyonAndroid() {
		this.maksimumDonusAcisi = 500.0F;
		this.direksiyonEbat = 256.0F;
		this.deltaPivot = UnityEngine.Vector2.zero;
		this.direksiyonDuzelmeHizi = 200.0F;
		this.parmakId = -1;
	}
	public virtual void Start() {
		direksiyonTutuluyor = false;
		// The square is in GUI coordinates with y pointing down, 75 px from the right and bottom
		// edges; on a 1920×1080 screen with size 256 it sits at (1589, 749).
		direksiyonKonum = new UnityEngine.Rect(UnityEngine.Screen.width - direksiyonEbat - 75, UnityEngine.Screen.height - direksiyonEbat - 75, direksiyonEbat, direksiyonEbat);
		// Converts to touch coordinates, with y pointing up, by flipping y: the example gives a
		// centre of (1717, 203).
		direksiyonMerkez = new UnityEngine.Vector2(direksiyonKonum.x + direksiyonKonum.width * 0.5F, UnityEngine.Screen.height - direksiyonKonum.y - direksiyonKonum.height * 0.5F);
		direksiyonEgim = 0.0F;
	}
	public virtual float EgimiAl() {
		return direksiyonEgim;
	}
	public virtual void Update() {
		if (direksiyonTutuluyor) {
			UnityEngine.Vector2 parmakPozisyonu = new UnityEngine.Vector2();
			foreach (UnityEngine.Touch dokunma in UnityEngine.Input.touches) {
				// Only the grabbing finger is followed, and if it is missing this frame the
				// position stays at (0,0).
				if (dokunma.fingerId == parmakId) {
					parmakPozisyonu = dokunma.position;
					if (dokunma.phase == UnityEngine.TouchPhase.Ended || dokunma.phase == UnityEngine.TouchPhase.Canceled) {
						direksiyonTutuluyor = false;
					}
				}
			}
			// Angle is unsigned, from 0 to 180 degrees away from straight up, so the side of the
			// centre that the finger is on supplies the sign.
			float angle = UnityEngine.Vector2.Angle(UnityEngine.Vector2.up, parmakPozisyonu - direksiyonMerkez);
			// Within 20 px of the centre the wheel angle is left alone, though direksiyonEskiEgim
			// is still updated below.
			if (UnityEngine.Vector2.Distance(parmakPozisyonu, direksiyonMerkez) > 20.0F) {
				if (parmakPozisyonu.x > direksiyonMerkez.x) {
					// A finger to the right moving from 30° to 45° subtracts 15, so a clockwise
					// turn goes negative.
					direksiyonEgim -= angle - direksiyonEskiEgim;
				} else {
					direksiyonEgim += angle - direksiyonEskiEgim;
				}
			}
			if (direksiyonEgim > maksimumDonusAcisi) {
				direksiyonEgim = maksimumDonusAcisi;
			} else if (direksiyonEgim < -maksimumDonusAcisi) {
				direksiyonEgim = -maksimumDonusAcisi;
			}
			direksiyonEskiEgim = angle;
		} else {
			foreach (UnityEngine.Touch dokunma in UnityEngine.Input.touches) {
				if (dokunma.phase == UnityEngine.TouchPhase.Began) {
					if (direksiyonKonum.Contains(new UnityEngine.Vector2(dokunma.position.x, UnityEngine.Screen.height - dokunma.position.y))) {
						direksiyonTutuluyor = true;
						// Recording the starting angle makes the first held frame add only the
						// movement since the grab.
						direksiyonEskiEgim = UnityEngine.Vector2.Angle(UnityEngine.Vector2.up, dokunma.position - direksiyonMerkez);
						parmakId = dokunma.fingerId;
					}
				}
			}
			if (!UnityEngine.Mathf.Approximately(0.0F, direksiyonEgim)) {
				// At 200 degrees per second and a 0.02 s frame the step is 4 degrees, and a
				// remainder smaller than one step snaps to zero without overshooting.
				float deger = direksiyonDuzelmeHizi * UnityEngine.Time.deltaTime;
				if (UnityEngine.Mathf.Abs(deger) > UnityEngine.Mathf.Abs(direksiyonEgim)) {
					direksiyonEgim = 0;
				} else if (direksiyonEgim > 0) {
					direksiyonEgim -= deger;
				} else {
					direksiyonEgim += deger;
				}
			}
		}
	}
	public virtual void OnGUI() {
		UnityEngine.Matrix4x4 correctorMatrix = UnityEngine.GUI.matrix;
		// Restoring the saved GUI.matrix afterwards keeps this rotation from affecting other GUI
		// drawing.
		UnityEngine.GUIUtility.RotateAroundPivot(-direksiyonEgim, direksiyonKonum.center + deltaPivot);
		UnityEngine.GUI.DrawTexture(direksiyonKonum, direksiyonTexture);
		UnityEngine.GUI.matrix = correctorMatrix;
	}
}
