using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class player_combo : MonoBehaviour
{
	private float Seconds;
	public Texture2D combo_gui;
	public AudioSource combo_sound;
	public player_combo()
	{
		Seconds = 2f;
	}

	public virtual IEnumerator Start()
	{
		if (game.hab_sound == 1)
		{
			combo_sound.Play();
		}
		yield return new WaitForSeconds(Seconds);
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}

	public virtual void OnGUI()
	{
		GUI.depth = 2;
		GUI.DrawTexture(new Rect((float)(Screen.width * 2 / 60), (float)(Screen.height * 5 / 36), (float)(Screen.width * 15 / 60), (float)(Screen.height * 7 / 36)), (Texture)combo_gui, ScaleMode.ScaleToFit, true);
	}
}
