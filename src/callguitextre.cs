using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Stage-end trigger for stages 1 to 14: after a delay it shows the congratulations image and text,
/// saves "SavedLevel{sayi}" = sayi, and loads the scene at build index level.
/// </summary>
[Serializable]
public class callguitextre : MonoBehaviour
{
	public GUITexture tebrikler;

	public GUIText yazi;

	public float Hiz;

	public int sayi;

	public float level;

	private bool bitisBasladi;

	public virtual void Start()
	{
		Time.timeScale = 1f;
		Main();
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine. OnTriggerStay fires every physics
	/// step while the player stays inside, so only the first step starts the end sequence.
	/// </summary>
	public virtual IEnumerator OnTriggerStay(Collider hit)
	{
		if (hit.gameObject.tag == "Player" && !(Hiz > 0f) && !bitisBasladi)
		{
			bitisBasladi = true;
			yield return new WaitForSeconds(1.5f);
			tebrikler.enabled = true;
			yazi.enabled = true;
			// Saves the current stage's own number under its own key. The menu opens stage sayi+1
			// when "SavedLevel{sayi}" == sayi.
			PlayerPrefs.SetInt("SavedLevel" + sayi, sayi);
			yield return new WaitForSeconds(1f);
			Time.timeScale = 1f;
			// The float level is truncated to a build index. For example, 3.9 loads index 3.
			Application.LoadLevel((int)level);
		}
	}

	/// <summary>
	/// Start calls this to work out sayi from which marker object exists in the scene. The first
	/// match wins, and if no marker is found sayi stays at its Inspector value.
	/// </summary>
	public virtual void Main()
	{
		if (GameObject.Find("Bolum1mi"))
		{
			sayi = 1;
		}
		else if (GameObject.Find("Bolum2mi"))
		{
			sayi = 2;
		}
		else if (GameObject.Find("Bolum3mu"))
		{
			sayi = 3;
		}
		else if (GameObject.Find("Bolum4mu"))
		{
			sayi = 4;
		}
		else if (GameObject.Find("Bolum5mi"))
		{
			sayi = 5;
		}
		else if (GameObject.Find("Bolum6mi"))
		{
			sayi = 6;
		}
		else if (GameObject.Find("Bolum7mi"))
		{
			sayi = 7;
		}
		else if (GameObject.Find("Bolum8mi"))
		{
			sayi = 8;
		}
		else if (GameObject.Find("Bolum9mu"))
		{
			sayi = 9;
		}
		else if (GameObject.Find("Bolum10mu"))
		{
			sayi = 10;
		}
		else if (GameObject.Find("Bolum11mi"))
		{
			sayi = 11;
		}
		else if (GameObject.Find("Bolum12mi"))
		{
			sayi = 12;
		}
		else if (GameObject.Find("Bolum13mu"))
		{
			sayi = 13;
		}
		else if (GameObject.Find("Bolum14mu"))
		{
			sayi = 14;
		}
	}
}
