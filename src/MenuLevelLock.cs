/*
 * Shows which of thirty stages the menu lets the player open, and loads the stage the player
 * clicks. Main runs once from Start and copies the PlayerPrefs keys "SavedLevel1" to
 * "SavedLevel30" into the levelReached fields; the stage-end triggers callguitextre and
 * callguitexture2 write those keys as "SavedLevel{n}" = n. Every frame, Update switches each
 * stage's unlocked texture, locked texture and click collider object on or off from those fields.
 * On a left click it then casts a ray from the main camera and loads the scene "LEVEL{n}" whose
 * collider was hit. Update deactivates a locked stage's collider object, so the ray cannot hit it.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuLevelLock : MonoBehaviour
{
	/// <summary>
	/// Two textures per stage. Each Update branch that touches a stage enables one texture of its
	/// pair and disables the other: the Unlocked one when the stage may be played, the Locked one
	/// otherwise. Every pair from 1 to 30 must be assigned in the Inspector, because Update writes
	/// to them each frame.
	/// </summary>
	public GUITexture level1Unlocked;

	public GUITexture level1Locked;

	public GUITexture level2Unlocked;

	public GUITexture level2Locked;

	public GUITexture level3Unlocked;

	public GUITexture level3Locked;

	public GUITexture level4Unlocked;

	public GUITexture level4Locked;

	public GUITexture level5Unlocked;

	public GUITexture level5Locked;

	public GUITexture level6Unlocked;

	public GUITexture level6Locked;

	public GUITexture level7Unlocked;

	public GUITexture level7Locked;

	public GUITexture level8Unlocked;

	public GUITexture level8Locked;

	public GUITexture level9Unlocked;

	public GUITexture level9Locked;

	public GUITexture level10Unlocked;

	public GUITexture level10Locked;

	public GUITexture level11Unlocked;

	public GUITexture level11Locked;

	public GUITexture level12Unlocked;

	public GUITexture level12Locked;

	public GUITexture level13Unlocked;

	public GUITexture level13Locked;

	public GUITexture level14Unlocked;

	public GUITexture level14Locked;

	public GUITexture level15Unlocked;

	public GUITexture level15Locked;

	public GUITexture level16Unlocked;

	public GUITexture level16Locked;

	public GUITexture level17Unlocked;

	public GUITexture level17Locked;

	public GUITexture level18Unlocked;

	public GUITexture level18Locked;

	public GUITexture level19Unlocked;

	public GUITexture level19Locked;

	public GUITexture level20Unlocked;

	public GUITexture level20Locked;

	public GUITexture level21Unlocked;

	public GUITexture level21Locked;

	public GUITexture level22Unlocked;

	public GUITexture level22Locked;

	public GUITexture level23Unlocked;

	public GUITexture level23Locked;

	public GUITexture level24Unlocked;

	public GUITexture level24Locked;

	public GUITexture level25Unlocked;

	public GUITexture level25Locked;

	public GUITexture level26Unlocked;

	public GUITexture level26Locked;

	public GUITexture level27Unlocked;

	public GUITexture level27Locked;

	public GUITexture level28Unlocked;

	public GUITexture level28Locked;

	public GUITexture level29Unlocked;

	public GUITexture level29Locked;

	public GUITexture level30Unlocked;

	public GUITexture level30Locked;

	/// <summary>
	/// One clickable object per stage, activated when the stage is open and deactivated when it is
	/// locked. The click handler matches the hit collider's object name ("Level1Collider" and so
	/// on), not these references. Each object must therefore carry exactly that name for a click to
	/// load its stage.
	/// </summary>
	public GameObject level1Collider;

	public GameObject level2Collider;

	public GameObject level3Collider;

	public GameObject level4Collider;

	public GameObject level5Collider;

	public GameObject level6Collider;

	public GameObject level7Collider;

	public GameObject level8Collider;

	public GameObject level9Collider;

	public GameObject level10Collider;

	public GameObject level11Collider;

	public GameObject level12Collider;

	public GameObject level13Collider;

	public GameObject level14Collider;

	public GameObject level15Collider;

	public GameObject level16Collider;

	public GameObject level17Collider;

	public GameObject level18Collider;

	public GameObject level19Collider;

	public GameObject level20Collider;

	public GameObject level21Collider;

	public GameObject level22Collider;

	public GameObject level23Collider;

	public GameObject level24Collider;

	public GameObject level25Collider;

	public GameObject level26Collider;

	public GameObject level27Collider;

	public GameObject level28Collider;

	public GameObject level29Collider;

	public GameObject level30Collider;

	/// <summary>
	/// Saved progress, filled by Main at Start, which replaces any Inspector values. levelReachedN
	/// governs stage N+1, and levelReached1 also keeps stage 1 open. The value N opens the next
	/// stage and 0 locks it; any other value leaves that stage as it was.
	/// </summary>
	public int levelReached1;

	public int levelReached2;

	public int levelReached3;

	public int levelReached4;

	public int levelReached5;

	public int levelReached6;

	public int levelReached7;

	public int levelReached8;

	public int levelReached9;

	public int levelReached10;

	public int levelReached11;

	public int levelReached12;

	public int levelReached13;

	public int levelReached14;

	public int levelReached15;

	public int levelReached16;

	public int levelReached17;

	public int levelReached18;

	public int levelReached19;

	public int levelReached20;

	public int levelReached21;

	public int levelReached22;

	public int levelReached23;

	public int levelReached24;

	public int levelReached25;

	public int levelReached26;

	public int levelReached27;

	public int levelReached28;

	public int levelReached29;

	public int levelReached30;

	/// <summary>
	/// The lock state is rewritten every frame, so changing a levelReached field at runtime shows
	/// on the next frame. Changing PlayerPrefs does not, because the fields are read only at Start.
	/// </summary>
	public virtual void Update()
	{
		// Both branches open stage 1, so it is playable when the value is 0 or 1. The value 1 also
		// opens stage 2, while 0 locks it. Any other value matches neither branch, so stages 1 and
		// 2 keep the state they had in the scene.
		if (levelReached1 == 1)
		{
			level1Unlocked.enabled = true;
			level1Locked.enabled = false;
			level1Collider.active = true;
			level2Unlocked.enabled = true;
			level2Locked.enabled = false;
			level2Collider.active = true;
		}
		else if (levelReached1 == 0)
		{
			// Deactivating level2Collider takes it out of physics, so the raycast further down
			// cannot hit stage 2.
			level1Unlocked.enabled = true;
			level1Locked.enabled = false;
			level1Collider.active = true;
			level2Unlocked.enabled = false;
			level2Locked.enabled = true;
			level2Collider.active = false;
		}
		// From here, this check compares with the stage's own number, 2, rather than 1. A saved
		// value of 1 for stage 2 therefore matches neither branch and leaves stage 3 untouched.
		if (levelReached2 == 2)
		{
			level3Unlocked.enabled = true;
			level3Locked.enabled = false;
			level3Collider.active = true;
		}
		else if (levelReached2 == 0)
		{
			level3Unlocked.enabled = false;
			level3Locked.enabled = true;
			level3Collider.active = false;
		}
		// Each stage N+1 depends only on levelReachedN equalling N, not on earlier stages.
		// Example: finishing stage 3 writes "SavedLevel3" = 3, Main loads levelReached3 = 3, and
		// this block enables level4Unlocked, disables level4Locked and activates level4Collider.
		// If "SavedLevel3" held 7, neither branch would run and stage 4 would keep its scene
		// state.
		if (levelReached3 == 3)
		{
			level4Unlocked.enabled = true;
			level4Locked.enabled = false;
			level4Collider.active = true;
		}
		else if (levelReached3 == 0)
		{
			level4Unlocked.enabled = false;
			level4Locked.enabled = true;
			level4Collider.active = false;
		}
		if (levelReached4 == 4)
		{
			level5Unlocked.enabled = true;
			level5Locked.enabled = false;
			level5Collider.active = true;
		}
		else if (levelReached4 == 0)
		{
			level5Unlocked.enabled = false;
			level5Locked.enabled = true;
			level5Collider.active = false;
		}
		if (levelReached5 == 5)
		{
			level6Unlocked.enabled = true;
			level6Locked.enabled = false;
			level6Collider.active = true;
		}
		else if (levelReached5 == 0)
		{
			level6Unlocked.enabled = false;
			level6Locked.enabled = true;
			level6Collider.active = false;
		}
		if (levelReached6 == 6)
		{
			level7Unlocked.enabled = true;
			level7Locked.enabled = false;
			level7Collider.active = true;
		}
		else if (levelReached6 == 0)
		{
			level7Unlocked.enabled = false;
			level7Locked.enabled = true;
			level7Collider.active = false;
		}
		if (levelReached7 == 7)
		{
			level8Unlocked.enabled = true;
			level8Locked.enabled = false;
			level8Collider.active = true;
		}
		else if (levelReached7 == 0)
		{
			level8Unlocked.enabled = false;
			level8Locked.enabled = true;
			level8Collider.active = false;
		}
		if (levelReached8 == 8)
		{
			level9Unlocked.enabled = true;
			level9Locked.enabled = false;
			level9Collider.active = true;
		}
		else if (levelReached8 == 0)
		{
			level9Unlocked.enabled = false;
			level9Locked.enabled = true;
			level9Collider.active = false;
		}
		if (levelReached9 == 9)
		{
			level10Unlocked.enabled = true;
			level10Locked.enabled = false;
			level10Collider.active = true;
		}
		else if (levelReached9 == 0)
		{
			level10Unlocked.enabled = false;
			level10Locked.enabled = true;
			level10Collider.active = false;
		}
		if (levelReached10 == 10)
		{
			level11Unlocked.enabled = true;
			level11Locked.enabled = false;
			level11Collider.active = true;
		}
		else if (levelReached10 == 0)
		{
			level11Unlocked.enabled = false;
			level11Locked.enabled = true;
			level11Collider.active = false;
		}
		if (levelReached11 == 11)
		{
			level12Unlocked.enabled = true;
			level12Locked.enabled = false;
			level12Collider.active = true;
		}
		else if (levelReached11 == 0)
		{
			level12Unlocked.enabled = false;
			level12Locked.enabled = true;
			level12Collider.active = false;
		}
		if (levelReached12 == 12)
		{
			level13Unlocked.enabled = true;
			level13Locked.enabled = false;
			level13Collider.active = true;
		}
		else if (levelReached12 == 0)
		{
			level13Unlocked.enabled = false;
			level13Locked.enabled = true;
			level13Collider.active = false;
		}
		if (levelReached13 == 13)
		{
			level14Unlocked.enabled = true;
			level14Locked.enabled = false;
			level14Collider.active = true;
		}
		else if (levelReached13 == 0)
		{
			level14Unlocked.enabled = false;
			level14Locked.enabled = true;
			level14Collider.active = false;
		}
		if (levelReached14 == 14)
		{
			level15Unlocked.enabled = true;
			level15Locked.enabled = false;
			level15Collider.active = true;
		}
		else if (levelReached14 == 0)
		{
			level15Unlocked.enabled = false;
			level15Locked.enabled = true;
			level15Collider.active = false;
		}
		if (levelReached15 == 15)
		{
			level16Unlocked.enabled = true;
			level16Locked.enabled = false;
			level16Collider.active = true;
		}
		else if (levelReached15 == 0)
		{
			level16Unlocked.enabled = false;
			level16Locked.enabled = true;
			level16Collider.active = false;
		}
		if (levelReached16 == 16)
		{
			level17Unlocked.enabled = true;
			level17Locked.enabled = false;
			level17Collider.active = true;
		}
		else if (levelReached16 == 0)
		{
			level17Unlocked.enabled = false;
			level17Locked.enabled = true;
			level17Collider.active = false;
		}
		if (levelReached17 == 17)
		{
			level18Unlocked.enabled = true;
			level18Locked.enabled = false;
			level18Collider.active = true;
		}
		else if (levelReached17 == 0)
		{
			level18Unlocked.enabled = false;
			level18Locked.enabled = true;
			level18Collider.active = false;
		}
		if (levelReached18 == 18)
		{
			level19Unlocked.enabled = true;
			level19Locked.enabled = false;
			level19Collider.active = true;
		}
		else if (levelReached18 == 0)
		{
			level19Unlocked.enabled = false;
			level19Locked.enabled = true;
			level19Collider.active = false;
		}
		if (levelReached19 == 19)
		{
			level20Unlocked.enabled = true;
			level20Locked.enabled = false;
			level20Collider.active = true;
		}
		else if (levelReached19 == 0)
		{
			level20Unlocked.enabled = false;
			level20Locked.enabled = true;
			level20Collider.active = false;
		}
		if (levelReached20 == 20)
		{
			level21Unlocked.enabled = true;
			level21Locked.enabled = false;
			level21Collider.active = true;
		}
		else if (levelReached20 == 0)
		{
			level21Unlocked.enabled = false;
			level21Locked.enabled = true;
			level21Collider.active = false;
		}
		if (levelReached21 == 21)
		{
			level22Unlocked.enabled = true;
			level22Locked.enabled = false;
			level22Collider.active = true;
		}
		else if (levelReached21 == 0)
		{
			level22Unlocked.enabled = false;
			level22Locked.enabled = true;
			level22Collider.active = false;
		}
		if (levelReached22 == 22)
		{
			level23Unlocked.enabled = true;
			level23Locked.enabled = false;
			level23Collider.active = true;
		}
		else if (levelReached22 == 0)
		{
			level23Unlocked.enabled = false;
			level23Locked.enabled = true;
			level23Collider.active = false;
		}
		if (levelReached23 == 23)
		{
			level24Unlocked.enabled = true;
			level24Locked.enabled = false;
			level24Collider.active = true;
		}
		else if (levelReached23 == 0)
		{
			level24Unlocked.enabled = false;
			level24Locked.enabled = true;
			level24Collider.active = false;
		}
		if (levelReached24 == 24)
		{
			level25Unlocked.enabled = true;
			level25Locked.enabled = false;
			level25Collider.active = true;
		}
		else if (levelReached24 == 0)
		{
			level25Unlocked.enabled = false;
			level25Locked.enabled = true;
			level25Collider.active = false;
		}
		if (levelReached25 == 25)
		{
			level26Unlocked.enabled = true;
			level26Locked.enabled = false;
			level26Collider.active = true;
		}
		else if (levelReached25 == 0)
		{
			level26Unlocked.enabled = false;
			level26Locked.enabled = true;
			level26Collider.active = false;
		}
		if (levelReached26 == 26)
		{
			level27Unlocked.enabled = true;
			level27Locked.enabled = false;
			level27Collider.active = true;
		}
		else if (levelReached26 == 0)
		{
			level27Unlocked.enabled = false;
			level27Locked.enabled = true;
			level27Collider.active = false;
		}
		if (levelReached27 == 27)
		{
			level28Unlocked.enabled = true;
			level28Locked.enabled = false;
			level28Collider.active = true;
		}
		else if (levelReached27 == 0)
		{
			level28Unlocked.enabled = false;
			level28Locked.enabled = true;
			level28Collider.active = false;
		}
		if (levelReached28 == 28)
		{
			level29Unlocked.enabled = true;
			level29Locked.enabled = false;
			level29Collider.active = true;
		}
		else if (levelReached28 == 0)
		{
			level29Unlocked.enabled = false;
			level29Locked.enabled = true;
			level29Collider.active = false;
		}
		// Last link in the chain: "SavedLevel29" = 29 opens stage 30.
		if (levelReached29 == 29)
		{
			level30Unlocked.enabled = true;
			level30Locked.enabled = false;
			level30Collider.active = true;
		}
		else if (levelReached29 == 0)
		{
			level30Unlocked.enabled = false;
			level30Locked.enabled = true;
			level30Collider.active = false;
		}
		// The click is handled after this frame's lock state is written, so a stage locked this
		// frame already has an inactive collider when the ray is cast. GetMouseButtonDown(0) is
		// true only on the frame the left button goes down, so each press is handled once.
		if (Input.GetMouseButtonDown(0))
		{
			// Camera.main is the enabled camera tagged MainCamera. The menu scene needs one, or
			// this line throws.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			// Only colliders within 20 world units of the camera along the ray count, so a stage
			// object placed farther away cannot be clicked. hitInfo describes the nearest hit.
			if (Physics.Raycast(ray, out hitInfo, 20f))
			{
				// The tests are separate ifs, not else-ifs. Each string is different, so at most
				// one test can succeed for a single hit. The name compared is that of the object
				// holding the hit collider.
				if (hitInfo.collider.name == "Level1Collider")
				{
					// Loading by name needs a scene called "LEVEL1" in the build settings. The
					// same holds for every "LEVEL{n}" below.
					Application.LoadLevel("LEVEL1");
				}
				if (hitInfo.collider.name == "Level2Collider")
				{
					Application.LoadLevel("LEVEL2");
				}
				if (hitInfo.collider.name == "Level3Collider")
				{
					Application.LoadLevel("LEVEL3");
				}
				if (hitInfo.collider.name == "Level4Collider")
				{
					Application.LoadLevel("LEVEL4");
				}
				if (hitInfo.collider.name == "Level5Collider")
				{
					Application.LoadLevel("LEVEL5");
				}
				if (hitInfo.collider.name == "Level6Collider")
				{
					Application.LoadLevel("LEVEL6");
				}
				if (hitInfo.collider.name == "Level7Collider")
				{
					Application.LoadLevel("LEVEL7");
				}
				if (hitInfo.collider.name == "Level8Collider")
				{
					Application.LoadLevel("LEVEL8");
				}
				if (hitInfo.collider.name == "Level9Collider")
				{
					Application.LoadLevel("LEVEL9");
				}
				if (hitInfo.collider.name == "Level10Collider")
				{
					Application.LoadLevel("LEVEL10");
				}
				if (hitInfo.collider.name == "Level11Collider")
				{
					Application.LoadLevel("LEVEL11");
				}
				if (hitInfo.collider.name == "Level12Collider")
				{
					Application.LoadLevel("LEVEL12");
				}
				if (hitInfo.collider.name == "Level13Collider")
				{
					Application.LoadLevel("LEVEL13");
				}
				if (hitInfo.collider.name == "Level14Collider")
				{
					Application.LoadLevel("LEVEL14");
				}
				if (hitInfo.collider.name == "Level15Collider")
				{
					Application.LoadLevel("LEVEL15");
				}
				if (hitInfo.collider.name == "Level16Collider")
				{
					Application.LoadLevel("LEVEL16");
				}
				if (hitInfo.collider.name == "Level17Collider")
				{
					Application.LoadLevel("LEVEL17");
				}
				if (hitInfo.collider.name == "Level18Collider")
				{
					Application.LoadLevel("LEVEL18");
				}
				if (hitInfo.collider.name == "Level19Collider")
				{
					Application.LoadLevel("LEVEL19");
				}
				if (hitInfo.collider.name == "Level20Collider")
				{
					Application.LoadLevel("LEVEL20");
				}
				if (hitInfo.collider.name == "Level21Collider")
				{
					Application.LoadLevel("LEVEL21");
				}
				if (hitInfo.collider.name == "Level22Collider")
				{
					Application.LoadLevel("LEVEL22");
				}
				if (hitInfo.collider.name == "Level23Collider")
				{
					Application.LoadLevel("LEVEL23");
				}
				if (hitInfo.collider.name == "Level24Collider")
				{
					Application.LoadLevel("LEVEL24");
				}
				if (hitInfo.collider.name == "Level25Collider")
				{
					Application.LoadLevel("LEVEL25");
				}
				if (hitInfo.collider.name == "Level26Collider")
				{
					Application.LoadLevel("LEVEL26");
				}
				if (hitInfo.collider.name == "Level27Collider")
				{
					Application.LoadLevel("LEVEL27");
				}
				if (hitInfo.collider.name == "Level28Collider")
				{
					Application.LoadLevel("LEVEL28");
				}
				if (hitInfo.collider.name == "Level29Collider")
				{
					Application.LoadLevel("LEVEL29");
				}
				if (hitInfo.collider.name == "Level30Collider")
				{
					// Stage 30's collider becomes active only through the levelReached29 check
					// above, unless its object starts active in the scene.
					Application.LoadLevel("LEVEL30");
				}
			}
		}
	}

	/// <summary>
	/// Start runs once before this object's first Update. The levelReached fields therefore hold
	/// saved progress before any lock state is drawn.
	/// </summary>
	public virtual void Start()
	{
		Main();
	}

	/// <summary>
	/// Start calls Main when the menu starts. PlayerPrefs.GetInt returns 0 for a missing key, so
	/// a fresh save locks everything after stage 1.
	/// </summary>
	public virtual void Main()
	{
		// Each key is "SavedLevel" plus the stage number, the same form the stage-end triggers
		// build with "SavedLevel" + sayi. Renaming either side breaks the link between finishing a
		// stage and unlocking the next.
		levelReached1 = PlayerPrefs.GetInt("SavedLevel1");
		levelReached2 = PlayerPrefs.GetInt("SavedLevel2");
		levelReached3 = PlayerPrefs.GetInt("SavedLevel3");
		levelReached4 = PlayerPrefs.GetInt("SavedLevel4");
		levelReached5 = PlayerPrefs.GetInt("SavedLevel5");
		levelReached6 = PlayerPrefs.GetInt("SavedLevel6");
		levelReached7 = PlayerPrefs.GetInt("SavedLevel7");
		levelReached8 = PlayerPrefs.GetInt("SavedLevel8");
		levelReached9 = PlayerPrefs.GetInt("SavedLevel9");
		levelReached10 = PlayerPrefs.GetInt("SavedLevel10");
		levelReached11 = PlayerPrefs.GetInt("SavedLevel11");
		levelReached12 = PlayerPrefs.GetInt("SavedLevel12");
		levelReached13 = PlayerPrefs.GetInt("SavedLevel13");
		levelReached14 = PlayerPrefs.GetInt("SavedLevel14");
		levelReached15 = PlayerPrefs.GetInt("SavedLevel15");
		levelReached16 = PlayerPrefs.GetInt("SavedLevel16");
		levelReached17 = PlayerPrefs.GetInt("SavedLevel17");
		levelReached18 = PlayerPrefs.GetInt("SavedLevel18");
		levelReached19 = PlayerPrefs.GetInt("SavedLevel19");
		levelReached20 = PlayerPrefs.GetInt("SavedLevel20");
		levelReached21 = PlayerPrefs.GetInt("SavedLevel21");
		levelReached22 = PlayerPrefs.GetInt("SavedLevel22");
		levelReached23 = PlayerPrefs.GetInt("SavedLevel23");
		levelReached24 = PlayerPrefs.GetInt("SavedLevel24");
		levelReached25 = PlayerPrefs.GetInt("SavedLevel25");
		levelReached26 = PlayerPrefs.GetInt("SavedLevel26");
		levelReached27 = PlayerPrefs.GetInt("SavedLevel27");
		levelReached28 = PlayerPrefs.GetInt("SavedLevel28");
		levelReached29 = PlayerPrefs.GetInt("SavedLevel29");
		// The keys are read only here. Progress saved while this menu stays loaded is not picked
		// up until Start runs again, for example when the menu scene is loaded anew.
		levelReached30 = PlayerPrefs.GetInt("SavedLevel30");
	}
}
