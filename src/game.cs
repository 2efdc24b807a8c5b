/*
 * Keeps the game's shared state in static fields and copies part of it to and from PlayerPrefs.
 * save_game writes the totals, settings, play count, unlock values for moto_2, moto_3 and map_2 to
 * map_5, and the five level scores, then flushes them to disk. load_game reads the same keys back
 * into the fields. reset_game and reset_game_complete write defaults to both the stored keys and
 * the fields, then flush. moto_1, map_1, the selected values, pause, game_state, level_score and
 * the two speeds are never saved, loaded or reset here.
 */
using UnityEngine;

[System.Serializable]
public class game : MonoBehaviour {

	static public int global_score;
	static public int global_retrovisores;
	static public int global_arepas;
	static public int level_score;
	/// <summary>
	/// hab_music and hab_sound start at 1, and both reset methods set them back to 1 rather than 0.
	/// </summary>
	static public int hab_music=1;
	static public int hab_sound=1;
	static public string player_name;
	static public bool pause;
	static public int partidas;
	static public string game_state;
	static public int camera_mode = 1;
	static public int velocidad_normal = 40;
	static public int velocidad_enganche = 5;

	/// <summary>
	/// moto_1 and map_1 start at 1 and take no part in save, load or reset, so they stay 1 for the
	/// whole run; only the higher-numbered entries are stored.
	/// </summary>
	static public int moto_1 = 1;
	static public int moto_2;
	static public int moto_3;
	static public int moto_selected = 1;
	static public int map_1 = 1;
	static public int map_2;
	static public int map_3;
	static public int map_4;
	static public int map_5;
	static public int map_selected = 1;

	/// <summary>
	/// One score per level. highscores.cs tests level_4_score &gt; 0 to decide whether the online
	/// ranking check runs and which message it shows.
	/// </summary>
	static public int level_1_score;
	static public int level_2_score;
	static public int level_3_score;
	static public int level_4_score;
	static public int level_5_score;

	// Guardar Partida
	static public void save_game()
	{
		// The flag key is written as 1 here and as 0 by reset_game, and load_game does not read it
		// back.
		PlayerPrefs.SetInt("quarebex",1);
		PlayerPrefs.SetInt("global_score",global_score);
		PlayerPrefs.SetInt("global_retrovisores",global_retrovisores);
		PlayerPrefs.SetInt("global_arepas",global_arepas);
		
		PlayerPrefs.SetString("player_name",player_name);
		PlayerPrefs.SetInt("hab_music",hab_music);
		PlayerPrefs.SetInt("hab_sound",hab_sound);
		PlayerPrefs.SetInt("partidas",partidas);

		PlayerPrefs.SetInt("camera_mode",camera_mode);
		
		PlayerPrefs.SetInt("moto_2",moto_2);
		PlayerPrefs.SetInt("moto_3",moto_3);

		PlayerPrefs.SetInt("map_2",map_2);
		PlayerPrefs.SetInt("map_3",map_3);
		PlayerPrefs.SetInt("map_4",map_4);
		PlayerPrefs.SetInt("map_5",map_5);		

		PlayerPrefs.SetInt("level_1_score",level_1_score);
		PlayerPrefs.SetInt("level_2_score",level_2_score);
		PlayerPrefs.SetInt("level_3_score",level_3_score);
		PlayerPrefs.SetInt("level_4_score",level_4_score);
		PlayerPrefs.SetInt("level_5_score",level_5_score);

		// Flushes the pending PlayerPrefs writes to disk, so they are kept even if the app ends
		// without a normal quit.
		PlayerPrefs.Save();
	}
	///////////////////////////////////////
	// Cargar Partida
	static public void load_game()
	{
		// GetInt returns 0 and GetString returns an empty string for a key that was never written,
		// so a load before the first save_game sets every field here to 0 or empty, including
		// hab_music, hab_sound and camera_mode.
		global_score = PlayerPrefs.GetInt("global_score");
		global_retrovisores = PlayerPrefs.GetInt("global_retrovisores");
		global_arepas = PlayerPrefs.GetInt("global_arepas");
		
		player_name = PlayerPrefs.GetString("player_name");
		hab_music = PlayerPrefs.GetInt("hab_music");
		hab_sound = PlayerPrefs.GetInt("hab_sound");
		partidas = PlayerPrefs.GetInt("partidas");

		camera_mode = PlayerPrefs.GetInt("camera_mode");

		moto_2 = PlayerPrefs.GetInt("moto_2");
		moto_3 = PlayerPrefs.GetInt("moto_3");

		map_2 = PlayerPrefs.GetInt("map_2");
		map_3 = PlayerPrefs.GetInt("map_3");
		map_4 = PlayerPrefs.GetInt("map_4");
		map_5 = PlayerPrefs.GetInt("map_5");

		level_1_score = PlayerPrefs.GetInt("level_1_score");
		level_2_score = PlayerPrefs.GetInt("level_2_score");
		level_3_score = PlayerPrefs.GetInt("level_3_score");
		level_4_score = PlayerPrefs.GetInt("level_4_score");
		level_5_score = PlayerPrefs.GetInt("level_5_score");
	}

	/// <summary>
	/// Writes defaults to every key that save_game uses, sets the flag key to 0, and updates the
	/// matching fields at the same time, so storage and memory agree without a later load_game.
	/// </summary>
	static public void reset_game()
	{
		PlayerPrefs.SetInt("quarebex",0);
		PlayerPrefs.SetInt("global_score",0);
		global_score = 0;

		PlayerPrefs.SetInt("global_retrovisores",0);
		global_retrovisores = 0;

		PlayerPrefs.SetInt("global_arepas",0);
		global_arepas = 0;

		PlayerPrefs.SetString("player_name",string.Empty);
		player_name = string.Empty;

		PlayerPrefs.SetInt("hab_music",1);
		hab_music = 1;

		PlayerPrefs.SetInt("hab_sound",1);
		hab_sound = 1;

		PlayerPrefs.SetInt("partidas",0);
		partidas = 0;

		PlayerPrefs.SetInt("camera_mode",1);
		camera_mode = 1;

		PlayerPrefs.SetInt("moto_2",0);
		moto_2 = 0;

		PlayerPrefs.SetInt("moto_3",0);
		moto_3 = 0;

		PlayerPrefs.SetInt("map_2",0);
		map_2 = 0;

		PlayerPrefs.SetInt("map_3",0);
		map_3 = 0;

		PlayerPrefs.SetInt("map_4",0);
		map_4 = 0;

		PlayerPrefs.SetInt("map_5",0);
		map_5 = 0;

		PlayerPrefs.SetInt("level_1_score",0);
		level_1_score = 0;
		
		PlayerPrefs.SetInt("level_2_score",0);
		level_2_score = 0;
		
		PlayerPrefs.SetInt("level_3_score",0);
		level_3_score = 0;
		
		PlayerPrefs.SetInt("level_4_score",0);
		level_4_score = 0;
		
		PlayerPrefs.SetInt("level_5_score",0);
		level_5_score = 0;		
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Uses the same defaults as reset_game, but player_name and the flag key are left untouched,
	/// so the stored name is kept.
	/// </summary>
	static public void reset_game_complete()
	{ 
		PlayerPrefs.SetInt("global_score",0);
		global_score = 0;
		
		PlayerPrefs.SetInt("global_retrovisores",0);
		global_retrovisores = 0;
		
		PlayerPrefs.SetInt("global_arepas",0);
		global_arepas = 0;

		PlayerPrefs.SetInt("hab_music",1);
		hab_music = 1;
		
		PlayerPrefs.SetInt("hab_sound",1);
		hab_sound = 1;
		
		PlayerPrefs.SetInt("partidas",0);
		partidas = 0;
		
		PlayerPrefs.SetInt("camera_mode",1);
		camera_mode = 1;
		
		PlayerPrefs.SetInt("moto_2",0);
		moto_2 = 0;
		
		PlayerPrefs.SetInt("moto_3",0);
		moto_3 = 0;
	
		PlayerPrefs.SetInt("map_2",0);
		map_2 = 0;
		
		PlayerPrefs.SetInt("map_3",0);
		map_3 = 0;

		PlayerPrefs.SetInt("map_4",0);
		map_4 = 0;
		
		PlayerPrefs.SetInt("map_5",0);
		map_5 = 0;

		PlayerPrefs.SetInt("level_1_score",0);
		level_1_score = 0;
		
		PlayerPrefs.SetInt("level_2_score",0);
		level_2_score = 0;
		
		PlayerPrefs.SetInt("level_3_score",0);
		level_3_score = 0;
		
		PlayerPrefs.SetInt("level_4_score",0);
		level_4_score = 0;
		
		PlayerPrefs.SetInt("level_5_score",0);
		level_5_score = 0;
		PlayerPrefs.Save();
	}
}
