/*
 * Plays combo_sound if game.hab_sound is 1, draws combo_gui while it exists, and destroys itself
 * after two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class player_combo : MonoBehaviour
{
	private float Seconds = 2f;
	public Texture2D combo_gui;
	public AudioSource combo_sound;

	public virtual IEnumerator Start()
	{
		if (game.hab_sound == 1)
		{
			combo_sound.Play();
		}
		yield return new WaitForSeconds(Seconds);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnGUI()
	{
		GUI.depth = 2;
		// Integer math on screen size: on 1920x1080 the rect is (64, 150, 480, 210).
		GUI.DrawTexture(new Rect(Screen.width * 2 / 60, Screen.height * 5 / 36, Screen.width * 15 / 60, Screen.height * 7 / 36), combo_gui, ScaleMode.ScaleToFit, true);
	}
}
