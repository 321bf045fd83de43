[System.Serializable]
public class CountdownTimer : UnityEngine.MonoBehaviour {
	public float timeLeft;
	public int min;
	public int sec;
	public UnityEngine.GUIStyle newStyle;
	public virtual void Start() {
		// Start resets the timer to 60 seconds each time the object starts.
		timeLeft = 60; //the timer begins with 60 seconds
		newStyle.fontSize = 50;
	}
	public virtual void Update() {
		if (timeLeft > 0) { //if player have time (time > 0)
			timeLeft -= 1 * UnityEngine.Time.deltaTime; //decrease time by 1 * Real Time
		} else {
			timeLeft = 0; //else stay the time in 0
			// Once the timer reaches 0, gameOver runs every frame, not once.
			gameOver(); //call the gameover function
		}
	}
	public virtual void OnGUI() {
		// The time left is drawn at the top centre of the screen.
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, 10, 150, 60), FormatTime(), newStyle);
	}
	public virtual string FormatTime() {
		// For example, 75.4 gives min 1 and sec 15, shown as "01:15". Minutes of 10 or more get no
		// leading zero.
		min = (int) (timeLeft / 60);
		sec = (int) (timeLeft % 60);
		string timeString = null;
		if (min < 10) timeString = "0" + min + ":";
		else timeString = min + ":";
		if (sec < 10) timeString = timeString + "0" + sec;
		else timeString = timeString + sec;
		return timeString;
	}
	public virtual void gameOver() {
		UnityEngine.Debug.Log("Oyun Bitti! Game Over");
	}
}
