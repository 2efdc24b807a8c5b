/*
 * Shows an online top-ten table and decides whether the local score qualifies for it. Start first
 * checks connectivity with a request to a fixed public page. obtenerScores then downloads the
 * list, splits it into ten name and score pairs, and sets break_score when game.global_score would
 * enter the table. OnGUI redraws every frame from the loaded_data, error_conexion and error_sql
 * flags that these coroutines set. Its buttons clear the flags and load scene 0 or 2, or rerun the
 * check through Reintentar. load_bar sits at x 0 while a request runs and moves to x 100 once a
 * panel shows.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class highscores : MonoBehaviour {

	string highscores_url = "http://www.quarebex.example/juegos/MotoTaxiDestroyer/php/android_highscores.php";
	/// <summary>
	/// Ten name and score pairs in rank order, filled only by obtenerScores. They stay null until
	/// that happens.
	/// </summary>
	string scores_p1, scores_s1, scores_p2, scores_s2, scores_p3, scores_s3, scores_p4, scores_s4, scores_p5, scores_s5, 
	scores_p6, scores_s6, scores_p7, scores_s7, scores_p8, scores_s8, scores_p9, scores_s9, scores_p10, scores_s10;
	public GUISkin quarebex_skin;
	public GUIStyle info_skin = new GUIStyle();
	public GUIStyle title_skin = new GUIStyle();
	public GUIStyle scores_skin = new GUIStyle();
	public GUIStyle break_skin = new GUIStyle();
	public Texture2D game_logo;
	/// <summary>
	/// Each flag selects a panel in OnGUI: error_conexion comes from the connectivity check,
	/// error_sql from a failed download, and loaded_data and break_score from a successful one.
	/// </summary>
	public bool error_conexion;
	public bool error_sql;
	public bool loaded_data;
	public bool break_score;
	public GameObject load_bar; 
	public AudioSource sound_botones,sound_highscore,main_theme;

	/////////////////////////////////////

	IEnumerator Start () 
	{
		// The score download starts only if the connectivity request finishes without an error.
		// main_theme plays only on this first successful path and not after Reintentar.
		WWW conexion = InternetConnection();
		yield return conexion;
		if(string.IsNullOrEmpty(conexion.error))
		{
			StartCoroutine(obtenerScores()); // Obtener Scores
			main_theme.Play();
		}
		else
			error_conexion=true;
	}

	/////////////////////////////////////

	void OnGUI()
	{
		GUI.skin = quarebex_skin;
		// Font sizes follow screen width. At 1200 pixels wide, the button and score fonts get 40,
		// info gets 30, the title 60 and the send button 48. Rectangles are laid out in sixtieths
		// of the width and thirty-sixths of the height.
		GUI.skin.button.fontSize = Screen.width/30;
		GUI.depth = 2;
		info_skin.fontSize=Screen.width/40;
		scores_skin.fontSize=Screen.width/30;
		title_skin.fontSize=Screen.width/20;
		break_skin.fontSize=Screen.width/25;
		// The table is drawn only after obtenerScores has assigned all twenty fields, so ToUpper
		// never sees a null name here.
		if(loaded_data)
		{
			load_bar.transform.position=new Vector3(100,load_bar.transform.position.y,load_bar.transform.position.z);
			GUI.DrawTexture(new Rect(Screen.width*3/60,Screen.height*2/36,Screen.width*24/60,Screen.height*10/36), game_logo, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*29/60,Screen.height*2/36,Screen.width*27/60,Screen.height*3/36),"PUNTUACIONES",title_skin);			
			GUI.Label(new Rect(Screen.width*29/60,Screen.height*6/36,Screen.width*27/60,Screen.height*27/36), "<b><color=white>1.-   " + scores_p1.ToUpper()+ "</color></b> : " +scores_s1 + "\n" +
			          "<b><color=white>2.-   " + scores_p2.ToUpper()+ "</color></b> : " +scores_s2 + "\n" +
			          "<b><color=white>3.-   " + scores_p3.ToUpper()+ "</color></b> : " +scores_s3 + "\n" +
			          "<b><color=white>4.-   " + scores_p4.ToUpper()+ "</color></b> : " +scores_s4 + "\n" +
			          "<b><color=white>5.-   " + scores_p5.ToUpper()+ "</color></b> : " +scores_s5 + "\n" +
			          "<b><color=white>6.-   " + scores_p6.ToUpper()+ "</color></b> : " +scores_s6 + "\n" +
			          "<b><color=white>7.-   " + scores_p7.ToUpper()+ "</color></b> : " +scores_s7 + "\n" +
			          "<b><color=white>8.-   " + scores_p8.ToUpper()+ "</color></b> : " +scores_s8 + "\n" +
			          "<b><color=white>9.-   " + scores_p9.ToUpper()+ "</color></b> : " +scores_s9 + "\n" +
			          "<b><color=white>10.- " + scores_p10.ToUpper()+ "</color></b> : " +scores_s10 + "\n",scores_skin);
			// GUI.Button is called before the pause test, so the button is still drawn while
			// game.pause is set, but its action runs only when the game is not paused.
			if(GUI.Button(new Rect(Screen.width*4/60,Screen.height*28/36,Screen.width*21/60,Screen.height*5/36), "Volver") && !game.pause)
			{
				sound_botones.Play();
				error_conexion=false;
				error_sql=false;
				loaded_data=false;
				Application.LoadLevel(0);
				load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
			}
			// break_score adds a send button, which loads scene 2 instead of scene 0.
			if(break_score)
			{				
				if(GUI.Button(new Rect(Screen.width*4/60,Screen.height*22/36,Screen.width*21/60,Screen.height*5/36), "ENVIAR!",break_skin) && !game.pause)
				{
					sound_botones.Play();
					error_conexion=false;
					error_sql=false;
					loaded_data=false;
					Application.LoadLevel(2);
					load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
				}
				GUI.Label(new Rect(Screen.width*4/60,Screen.height*13/36,Screen.width*21/60,Screen.height*8/36), "Tu Puntaje:\n<b><color=white>"+game.global_score+"</color></b>\n"+
				          "Felicitaciones!\n<color=yellow>Envía tu Puntaje Ahora!</color>",info_skin);
			}
			else
			{
				// When the score did not qualify, this picks between two messages: one for a
				// player with a level_4_score above 0 and one for a player without.
				if(game.level_4_score>0)
					GUI.Label(new Rect(Screen.width*4/60,Screen.height*13/36,Screen.width*21/60,Screen.height*8/36), "Tu Puntaje:\n<b><color=white>"+game.global_score+"</color></b>\n"+
				          "Supera tu puntaje para\nestar en el ranking.",info_skin);
				else
					GUI.Label(new Rect(Screen.width*4/60,Screen.height*13/36,Screen.width*21/60,Screen.height*8/36), "Tu Puntaje:\n<b><color=white>"+game.global_score+"</color></b>\n"+
				          "Debes completar todos\nlos niveles del juego.",info_skin);
			}
		}
		// Error panels are drawn after the table at GUI.depth 1, and unlike the table buttons they
		// ignore game.pause.
		if(error_conexion)
		{
			load_bar.transform.position=new Vector3(100,load_bar.transform.position.y,load_bar.transform.position.z);
			GUI.depth = 1;
			GUI.Label(new Rect(Screen.width*19/60,Screen.height*9/36,Screen.width*22/60, Screen.height*3/36), "Sin Conexion",title_skin);
			GUI.Label(new Rect(Screen.width*19/60,Screen.height*12/36,Screen.width*22/60, Screen.height*5/36), "Para ver las puntuaciones debes\nestar conectado a Internet.",info_skin);
			if(GUI.Button(new Rect(Screen.width*19/60,Screen.height*18/36,Screen.width*22/60, Screen.height*5/36), "Volver")) 
			{
				sound_botones.Play();
				error_conexion=false;
				Application.LoadLevel(0);
				load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
			}
			if(GUI.Button(new Rect(Screen.width*19/60,Screen.height*24/36,Screen.width*22/60, Screen.height*5/36), "Reintentar"))
			{
				sound_botones.Play();
				// Clearing the flag hides the panel, and Reintentar sets it again if the retry
				// also fails.
				error_conexion=false;
				StartCoroutine(Reintentar());
			}
		}
		if(error_sql)
		{
			load_bar.transform.position=new Vector3(100,load_bar.transform.position.y,load_bar.transform.position.z);
			GUI.depth = 1;
			GUI.Label(new Rect(Screen.width*19/60,Screen.height*11/36,Screen.width*22/60, Screen.height*3/36), "UPS.. ERROR",title_skin);
			GUI.Label(new Rect(Screen.width*19/60,Screen.height*14/36,Screen.width*22/60, Screen.height*5/36), "Ha ocurrido un error\n inesperado.",info_skin);
			if(GUI.Button(new Rect(Screen.width*19/60,Screen.height*20/36,Screen.width*22/60, Screen.height*5/36), "Volver")) 
			{
				sound_botones.Play();
				error_sql=false;
				Application.LoadLevel(0);
				load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
			}
		}
	}

	/////////////////////////////////////

	public IEnumerator Reintentar () 
	{
		// Repeats Start's check without replaying main_theme.
		load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
		WWW conexion = InternetConnection();
		yield return conexion;
		if(string.IsNullOrEmpty(conexion.error))
			StartCoroutine(obtenerScores()); // Obtener Scores
		else
			error_conexion=true;
	}

	/////////////////////////////////////

	public IEnumerator obtenerScores()
	{
		WWW quarebex_highscores = new WWW(highscores_url);
		yield return quarebex_highscores;

		load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);

		// A download error sets error_sql and leaves loaded_data false, so only the error panel is
		// drawn.
		if (!string.IsNullOrEmpty(quarebex_highscores.error)) // Si tiene errores
			error_sql=true;
		else
		{
			string show_scores = quarebex_highscores.text;
			// The reply must split into at least 21 comma-separated parts. Element 0 is skipped
			// and elements 1 to 20 alternate name and score, so x,ANA,900,LUIS,850,... gives
			// scores_p1 ANA and scores_s1 900. With fewer parts, an exception ends the coroutine
			// before loaded_data is set.
			string[] scores = show_scores.Split(","[0]);
			scores_p1=scores[1];
			scores_s1=scores[2];
			scores_p2=scores[3];
			scores_s2=scores[4];
			scores_p3=scores[5];
			scores_s3=scores[6];
			scores_p4=scores[7];
			scores_s4=scores[8];
			scores_p5=scores[9];
			scores_s5=scores[10];
			scores_p6=scores[11];
			scores_s6=scores[12];
			scores_p7=scores[13];
			scores_s7=scores[14];
			scores_p8=scores[15];
			scores_s8=scores[16];
			scores_p9=scores[17];
			scores_s9=scores[18];
			scores_p10=scores[19];
			scores_s10=scores[20];

			// Rank k qualifies when global_score beats score k and player_name equals none of the
			// names above rank k, compared exactly and case-sensitively. For example, if ANA holds
			// rank 1 with 900, global_score is 800 and rank 2 has 700, the rank 1 test fails on
			// 800 > 900 and every later test fails because scores_p1 is ANA.
			if(game.level_4_score>0)
			{
				// Rank 1 has no name condition, so beating the top score qualifies even when the
				// player already holds it.
				if(game.global_score > int.Parse(scores_s1))
				{
					break_score=true;
					// Each qualifying rank sets the same flag and calls Play again, so several
					// matches restart the sound rather than queue it.
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s2) && scores_p1!=game.player_name  )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s3) && scores_p1!=game.player_name && scores_p2!=game.player_name  )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s4) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s5) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name
				   && scores_p4!=game.player_name)
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s6) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name
				   && scores_p4!=game.player_name && scores_p5!=game.player_name )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s7) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name
				   && scores_p4!=game.player_name && scores_p5!=game.player_name && scores_p6!=game.player_name  )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s8) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name 
				   && scores_p4!=game.player_name && scores_p5!=game.player_name && scores_p6!=game.player_name && scores_p7!=game.player_name )
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s9) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name 
				   && scores_p4!=game.player_name && scores_p5!=game.player_name && scores_p6!=game.player_name && scores_p7!=game.player_name 
				   && scores_p8!=game.player_name)
				{
					break_score=true;
					sound_highscore.Play();
				}
				if(game.global_score > int.Parse(scores_s10) && scores_p1!=game.player_name && scores_p2!=game.player_name && scores_p3!=game.player_name 
				   && scores_p4!=game.player_name && scores_p5!=game.player_name && scores_p6!=game.player_name && scores_p7!=game.player_name 
				   && scores_p8!=game.player_name && scores_p9!=game.player_name)
				{
					break_score=true;
					sound_highscore.Play();
				}
			}
			// Set last, after every field is filled and the check is done, because OnGUI treats it
			// as the signal that the table can be drawn.
			loaded_data=true;
		}
	}
	/// <summary>
	/// Constructing the WWW starts the request at once. Callers yield on it and test only its
	/// error, ignoring the page content.
	/// </summary>
	public WWW InternetConnection() 
	{
		load_bar.transform.position=new Vector3(0,load_bar.transform.position.y,load_bar.transform.position.z);
		return new WWW("http://www.google.com");
	}
}
