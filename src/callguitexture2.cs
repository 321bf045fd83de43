using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Stage-end trigger for stages 15 to 30. Like callguitextre, it saves "SavedLevel{sayi}" = sayi.
/// </summary>
[Serializable]
public class callguitexture2 : MonoBehaviour
{
	public GUITexture tebrikler;

	public GUIText yazi;

	public float Hiz;

	public int sayi;

	public float level;

	private bool bitisBasladi;

	/// <summary>
	/// Time.timeScale persists across scene loads. This trigger sets it to 0 before loading, so
	/// resetting it to 1 here keeps WaitForSeconds and physics running in the new scene.
	/// </summary>
	public virtual void Start()
	{
		Time.timeScale = 1f;
		// Finds the stage marker when the scene starts. If no marker matches, sayi keeps its
		// serialized value.
		if (GameObject.Find("Bolum15mi"))
		{
			sayi = 15;
		}
		else if (GameObject.Find("Bolum16mi"))
		{
			sayi = 16;
		}
		else if (GameObject.Find("Bolum17mi"))
		{
			sayi = 17;
		}
		else if (GameObject.Find("Bolum18mi"))
		{
			sayi = 18;
		}
		else if (GameObject.Find("Bolum19mu"))
		{
			sayi = 19;
		}
		else if (GameObject.Find("Bolum20mi"))
		{
			sayi = 20;
		}
		else if (GameObject.Find("Bolum21mi"))
		{
			sayi = 21;
		}
		else if (GameObject.Find("Bolum22mi"))
		{
			sayi = 22;
		}
		else if (GameObject.Find("Bolum23mu"))
		{
			sayi = 23;
		}
		else if (GameObject.Find("Bolum24mu"))
		{
			sayi = 24;
		}
		else if (GameObject.Find("Bolum25mi"))
		{
			sayi = 25;
		}
		else if (GameObject.Find("Bolum26mi"))
		{
			sayi = 26;
		}
		else if (GameObject.Find("Bolum27mi"))
		{
			sayi = 27;
		}
		else if (GameObject.Find("Bolum28mi"))
		{
			sayi = 28;
		}
		else if (GameObject.Find("Bolum29mu"))
		{
			sayi = 29;
		}
		else if (GameObject.Find("Bolum30mu"))
		{
			sayi = 30;
		}
	}

	public virtual IEnumerator OnTriggerStay(Collider hit)
	{
		if (hit.gameObject.tag == "Player" && !(Hiz > 0f) && !bitisBasladi)
		{
			bitisBasladi = true;
			Debug.Log("SAYı =" + sayi);
			yield return new WaitForSeconds(1.5f);
			tebrikler.enabled = true;
			yazi.enabled = true;
			// The stage's own number is used for both the key and the value. For example, sayi =
			// 15 writes "SavedLevel15" = 15, so the menu's levelReached15 == 15 check opens stage
			// 16.
			PlayerPrefs.SetInt("SavedLevel" + sayi, sayi);
			yield return new WaitForSeconds(1f);
			// timeScale is left at 0 for the next scene. Start on these triggers sets it back to
			// 1.
			Time.timeScale = 0f;
			Application.LoadLevel((int)level);
		}
	}
}
