/*
 * Runs one timed level: it spawns the player and map, then spawns cars, obstacles and pickups
 * ahead on repeating timers, and it draws every screen of the round in immediate-mode GUI. The
 * public static string game_action is a one-shot command slot. OnGUI buttons and outside code
 * write a command into it, and the next Update runs the matching handler and clears it. The shared
 * game.game_state string chooses which screen OnGUI draws and whether the clock counts. A round
 * goes Preplay, then Gameplay, then Lose or Win; after a win, WinCheck records best scores, may
 * show one unlock screen, and ends on the statistics screen. Progress is saved through
 * game.save_game after a win, after WinCheck and when an unlock screen is dismissed.
 */
using UnityEngine;

[System.Serializable]
public class game_engine : MonoBehaviour {
	/// <summary>
	/// Index of the loading tip drawn by the Loading branch of OnGUI. Random.Range with int
	/// arguments excludes its upper bound, so the VOLVER buttons' Range(1,7) yields 1 through 6,
	/// and each of those values has a matching label.
	/// </summary>
	public int consejos;
	
	/// <summary>
	/// Assigned to GUI.skin at the start of every OnGUI call. Its button and label font sizes are
	/// then overwritten from the screen width, so the sizes stored in the asset are not used for
	/// those two.
	/// </summary>
	public GUISkin mtd_skin;
	/// <summary>
	/// Each of these styles gets its fontSize recomputed from Screen.width just before use, so text
	/// scales with resolution. With integer division, title_skin at width 1280 gets 1280/20 = 64.
	/// </summary>
	public GUIStyle title_skin = new GUIStyle();
	public GUIStyle tutorial_text = new GUIStyle();
	public GUIStyle tutorial_stats = new GUIStyle();
	public GUIStyle tutorial_level = new GUIStyle();
	public GUIStyle lose_skin = new GUIStyle();
	public GUIStyle win_box_skin = new GUIStyle();
	public GUIStyle break_score = new GUIStyle();
	public GUIStyle beta_skin = new GUIStyle();
	public GUIStyle unlock_skin = new GUIStyle();
	public GUIStyle player_skin = new GUIStyle();
	public GUIStyle stats_skin = new GUIStyle();
	
	/// <summary>
	/// HUD textures drawn only in the Play state: score backing, time panel, and the bar whose
	/// width tracks play_time.
	/// </summary>
	public Texture2D ui_score;
	public Texture2D ui_time;
	public Texture2D ui_time_bar;
	public Texture2D ui_peldiste;
	public Texture2D ui_completado;
	public Texture2D ui_preplayscreen;
	
	/// <summary>
	/// Full-screen backdrop shared by the unlock overlays and the Loading overlay.
	/// </summary>
	public Texture2D alpha_background;
	public Texture2D consejo_back;
	
	/// <summary>
	/// Pictures shown on the matching Unlock_* screens.
	/// </summary>
	public Texture2D ui_unlock_map_2;
	public Texture2D ui_unlock_map_3;
	public Texture2D ui_unlock_map_4;
	public Texture2D ui_unlock_moto_2;
	public Texture2D ui_unlock_moto_3;
	public Texture2D ui_gamelogo;
	public Texture2D ui_anilogo;
	
	public Texture2D ui_statsscreen;

	/// <summary>
	/// Prefab instantiated at the origin on every Preplay. The admob prefabs are instantiated as
	/// they are: admob_hide at Preplay, and admob_show when a round ends in Lose or Win.
	/// </summary>
	public GameObject el_miki;
	public Camera game_camera;
	public GameObject admob_show;
	public GameObject admob_hide;
	
	/// <summary>
	/// Map prefabs and skyboxes picked by game.map_selected, 1 through 5.
	/// </summary>
	public GameObject game_map_1;
	public GameObject game_map_2;
	public GameObject game_map_3;
	public GameObject game_map_4;
	public GameObject game_map_5;
	
	public Material sky_map_1;
	public Material sky_map_2;
	public Material sky_map_3;
	public Material sky_map_4;
	public Material sky_map_5;
	
	/// <summary>
	/// Car prefabs picked by fab_type 1 through 20 in Generate_Objects.
	/// </summary>
	public GameObject auto_01;
	public GameObject auto_02;
	public GameObject auto_03;
	public GameObject auto_04;
	public GameObject auto_05;
	public GameObject auto_06;
	
	public GameObject auto_07;
	public GameObject auto_08;
	public GameObject auto_09;
	public GameObject auto_10;
	public GameObject auto_11;
	public GameObject auto_12;
	
	public GameObject auto_13;
	public GameObject auto_14;
	public GameObject auto_15;
	public GameObject auto_16;
	public GameObject auto_17;
	public GameObject auto_18;
	
	public GameObject auto_19;
	public GameObject auto_20;
	
	/// <summary>
	/// Obstacle prefabs picked by fab_type 21 through 26.
	/// </summary>
	public GameObject obs_01;
	public GameObject obs_02;
	public GameObject obs_03;
	public GameObject obs_04;
	public GameObject obs_05;
	public GameObject obs_06;

	/// <summary>
	/// Pickup prefab that Generate_Arepas places at z=100.
	/// </summary>
	public GameObject arepa;
	
	/// <summary>
	/// One theme per map. Each round starts and stops only the theme whose index equals
	/// map_selected.
	/// </summary>
	public AudioSource sound_level_theme_1;
	public AudioSource sound_level_theme_2;
	public AudioSource sound_level_theme_3;
	public AudioSource sound_level_theme_4;
	public AudioSource sound_level_theme_5;
	public AudioSource sound_lose_theme;
	public AudioSource sound_win_theme;
	public AudioSource sound_reventar;
	public AudioSource sound_choque;
	public AudioSource sound_comer;
	public AudioSource sound_unlock;
	public AudioSource sound_botones;
	
	/// <summary>
	/// Round length in seconds; Preplay sets it to 60. It is both the win threshold for play_time
	/// and the divisor of the time bar width, so it must not be zero while the Play HUD is drawn.
	/// </summary>
	[System.NonSerialized]
	public static int level_time;
	/// <summary>
	/// Seconds of active play in the round. Preplay resets it and only Cronometro advances it.
	/// </summary>
	[System.NonSerialized]
	public static int play_time;
	/// <summary>
	/// Per-round counters. Preplay resets them, the Win panel shows them, and Win adds them to the
	/// game-wide totals. Nothing in this class increments them.
	/// </summary>
	[System.NonSerialized]
	public static int retrovisores;
	[System.NonSerialized]
	public static int arepas;
	/// <summary>
	/// Holds only the latest command. A second write before the next Update replaces a command that
	/// has not run yet.
	/// </summary>
	[System.NonSerialized]
	public static string game_action;
	/// <summary>
	/// Result of the last spawn roll: fab_type 1..26 picks the prefab and fab_place 1..2 the side.
	/// fab_place keeps its value between rolls, and Generate_Arepas reads it to leave arepas off
	/// the side where the last object went.
	/// </summary>
	public int fab_type;
	public int fab_place;
	/// <summary>
	/// arepas_side is the pickup pattern, 1..7, drawn at the start of each cycle. arepas_count is
	/// the tick within the cycle, 0..21.
	/// </summary>
	public int arepas_side;
	public int arepas_count;
	
	/// <summary>
	/// Bonus window state. Update turns bonus on and off, bonus_timer counts the seconds added by
	/// Cronometro, and bonus_retrovisores counts toward a bonus. Nothing in this class reads bonus
	/// or increments bonus_retrovisores.
	/// </summary>
	[System.NonSerialized]
	public static bool bonus;
	[System.NonSerialized]
	public static int bonus_timer;
	[System.NonSerialized]
	public static int bonus_retrovisores;
	
	/// <summary>
	/// Only queues Preplay, so the level is built by the first Update, not here.
	/// </summary>
	public virtual void Start () {
		game_action = "Preplay";
	}

	/// <summary>
	/// Runs the queued command, then makes the bonus and time-limit checks every frame. Every
	/// handler branch clears game_action, so the later tests in the chain fail and at most one
	/// command runs per frame. Nothing in this class queues Lose, Reventar or Comer; they arrive
	/// through writes to the static field.
	/// </summary>
	public virtual void Update () {
		
		if (game_action == "Preplay"){
			Preplay();
			game_action = "";
		}
		
		if (game_action == "Gameplay"){
			Gameplay();
			game_action = "";
		}
		
		if (game_action == "Lose"){
			Lose();
			game_action = "";
		}
		
		if (game_action == "Win"){
			Win();
			game_action = "";
		}
		
		if (game_action == "Win_Check"){
			WinCheck();
			game_action = "";
		}
		
		if (game_action == "Reventar"){
			Reventar();
			game_action = "";
		}
		
		if (game_action == "Comer"){
			Comer();
			game_action = "";
		}
		
		// Starts a bonus when the count is exactly 3 and the timer has not passed 5. Because the
		// test is == 3, a count that skips past 3 between frames never starts one. Starting resets
		// the timer and count, so the bonus lasts until Cronometro has added 6 more seconds.
		if(bonus_retrovisores == 3 && bonus_timer <= 5 && !bonus){
			bonus = true;
			bonus_timer = 0;
			bonus_retrovisores = 0;
		}
		
		// Ends a running bonus, and when no bonus runs it clears a partial count, so three must be
		// counted within a 6-second window. For example, a count of 2 reached at timer 4 is reset
		// to 0 when the timer hits 6.
		if(bonus_timer >= 6){
			bonus = false;
			bonus_timer = 0;
			bonus_retrovisores = 0;
		}
			
		//para colocar en el lose/win screen cuando termina el tiempo del nivel
		if (play_time >= level_time && game.game_state == "Play"){
			// Queues Win instead of calling it. Win moves game_state away from Play, so this fires
			// only once per round, and a round that reaches level_time always ends as a win.
			game_action = "Win";
		}
	}
	
	/// <summary>
	/// Resets all per-round state and spawns the player and the selected map. Objects whose Awake
	/// runs inside these Instantiate calls see game_state as Restart; it becomes Preplay only at
	/// the end, which switches OnGUI to the start screen. A map_selected outside 1..5 spawns no map
	/// and leaves the previous skybox. No repeating timers are cancelled here; the buttons that
	/// queue Preplay appear only on the Lose and Estadisticas screens, which are reached after Lose
	/// or Win has cancelled them.
	/// </summary>
	public virtual void Preplay () {
		game.pause = false;
		game.game_state = "Restart";
		game.level_score = 0;
		play_time = 0;
		level_time = 60;
		retrovisores = 0;
		arepas = 0;
		arepas_count = 0;
		fab_place = 1;
		bonus = false;
		bonus_timer = 0;
		bonus_retrovisores = 0;
		player_controller.alive = true;
		
		// Moves the camera back from the Lose vantage (x=100) or the Win vantage (x=-100) to the
		// play position.
		game_camera.transform.position = new Vector3(0, 2, -15);
		
		Object.Instantiate(el_miki, new Vector3(0, 0, 0), Quaternion.identity);
		Object.Instantiate(admob_hide, new Vector3(0, 0, 0), Quaternion.identity);
		
		if (game.map_selected == 1){
			Object.Instantiate(game_map_1, new Vector3(0, 0, 0), Quaternion.identity);
			RenderSettings.skybox = sky_map_1;
		}
		
		if (game.map_selected == 2){
			Object.Instantiate(game_map_2, new Vector3(0, 0, 0), Quaternion.identity);
			RenderSettings.skybox = sky_map_2;
		}
		
		if (game.map_selected == 3){
			Object.Instantiate(game_map_3, new Vector3(0, 0, 0), Quaternion.identity);
			RenderSettings.skybox = sky_map_3;
		}
		
		if (game.map_selected == 4){
			Object.Instantiate(game_map_4, new Vector3(0, 0, 0), Quaternion.identity);
			RenderSettings.skybox = sky_map_4;
		}
		
		if (game.map_selected == 5){
			Object.Instantiate(game_map_5, new Vector3(0, 0, 0), Quaternion.identity);
			RenderSettings.skybox = sky_map_5;
		}

		game.game_state = "Preplay";
	}
	
	/// <summary>
	/// Starts three repeating timers with no initial delay: the clock every 1 s, traffic every 1.5
	/// s and pickups every 0.7 s. InvokeRepeating stacks, so a second call without a Lose or Win in
	/// between would double every rate. Only the JUGAR button queues this, and that button is drawn
	/// only in the Preplay state.
	/// </summary>
	public virtual void Gameplay (){
		InvokeRepeating("Cronometro", 0, 1);
		InvokeRepeating("Generate_Objects", 0, 1.5f);
		InvokeRepeating("Generate_Arepas", 0, 0.7f);
		game.game_state = "Play";
		
		// The theme started here is chosen by map_selected, and Lose and Win stop the theme chosen
		// the same way, so map_selected must stay fixed for the whole round.
		if(game.hab_music == 1){
			if (game.map_selected == 1) sound_level_theme_1.Play();
			if (game.map_selected == 2) sound_level_theme_2.Play();
			if (game.map_selected == 3) sound_level_theme_3.Play();
			if (game.map_selected == 4) sound_level_theme_4.Play();
			if (game.map_selected == 5) sound_level_theme_5.Play();
		}
	}
	
	/// <summary>
	/// Adds one tick per second of active play. It freezes while paused, while
	/// player_controller.enganchado is true, or outside the Play state, so play_time and
	/// bonus_timer both count active seconds only.
	/// </summary>
	public virtual void Cronometro() {
		if (game.game_state == "Play" && !game.pause && !player_controller.enganchado){
			play_time += 1;
			bonus_timer += 1;
		}
	}
	
	/// <summary>
	/// Plays its sound only when hab_sound is 1. The command comes in through game_action, as does
	/// Comer's below.
	/// </summary>
	public virtual void Reventar() {
		if(game.hab_sound == 1){sound_reventar.Play();}
	}
	
	public virtual void Comer() {
		if(game.hab_sound == 1){sound_comer.Play();}
	}
	
	/// <summary>
	/// Spawns one car or obstacle ahead on each 1.5 s tick, and does nothing at all while paused or
	/// enganchado. Int Random.Range excludes the max, so fab_type is 1..26 and fab_place is 1..2;
	/// Mathf.Round only converts the already whole value. For example, fab_type 7 with fab_place 2
	/// spawns auto_07 at (-2.5, 0, 160).
	/// </summary>
	public virtual void Generate_Objects() {
		if (!player_controller.enganchado && !game.pause){
			fab_type = (int)Mathf.Round(Random.Range(1,27));
			fab_place = (int)Mathf.Round(Random.Range(1,3));
		
			// Place 1 puts every car at x=+2.5. Obstacles use their own x offsets, some of them 0
			// or 4.5, whatever the side. auto_01 spawns at z=150 rather than 160 on both sides.
			if(fab_place == 1){
				if(fab_type == 1){ Object.Instantiate(auto_01, new Vector3(2.5f,0,150), Quaternion.identity);}
				if(fab_type == 2){ Object.Instantiate(auto_02, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 3){ Object.Instantiate(auto_03, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 4){ Object.Instantiate(auto_04, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 5){ Object.Instantiate(auto_05, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 6){ Object.Instantiate(auto_06, new Vector3(2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 7){ Object.Instantiate(auto_07, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 8){ Object.Instantiate(auto_08, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 9){ Object.Instantiate(auto_09, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 10){ Object.Instantiate(auto_10, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 11){ Object.Instantiate(auto_11, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 12){ Object.Instantiate(auto_12, new Vector3(2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 13){ Object.Instantiate(auto_13, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 14){ Object.Instantiate(auto_14, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 15){ Object.Instantiate(auto_15, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 16){ Object.Instantiate(auto_16, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 17){ Object.Instantiate(auto_17, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 18){ Object.Instantiate(auto_18, new Vector3(2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 19){ Object.Instantiate(auto_19, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 20){ Object.Instantiate(auto_20, new Vector3(2.5f,0,160), Quaternion.identity);}
				
				//Columnas
				if(fab_type == 21){ Object.Instantiate(obs_01, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 22){ Object.Instantiate(obs_02, new Vector3(0,0,160), Quaternion.identity);}
				if(fab_type == 23){ Object.Instantiate(obs_03, new Vector3(2.5f,0,160), Quaternion.identity);}
				if(fab_type == 24){ Object.Instantiate(obs_04, new Vector3(0,0,160), Quaternion.identity);}
				if(fab_type == 25){ Object.Instantiate(obs_05, new Vector3(4.5f,0,160), Quaternion.identity);}
				if(fab_type == 26){ Object.Instantiate(obs_06, new Vector3(0,0,160), Quaternion.identity);}
			}
			
			// Place 2 puts cars at x=-2.5, but obstacles do not all mirror: obs_02 stays at 0 and
			// obs_04 goes to +4.5.
			if(fab_place == 2){
				if(fab_type == 1){ Object.Instantiate(auto_01, new Vector3(-2.5f,0,150), Quaternion.identity);}
				if(fab_type == 2){ Object.Instantiate(auto_02, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 3){ Object.Instantiate(auto_03, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 4){ Object.Instantiate(auto_04, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 5){ Object.Instantiate(auto_05, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 6){ Object.Instantiate(auto_06, new Vector3(-2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 7){ Object.Instantiate(auto_07, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 8){ Object.Instantiate(auto_08, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 9){ Object.Instantiate(auto_09, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 10){ Object.Instantiate(auto_10, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 11){ Object.Instantiate(auto_11, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 12){ Object.Instantiate(auto_12, new Vector3(-2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 13){ Object.Instantiate(auto_13, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 14){ Object.Instantiate(auto_14, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 15){ Object.Instantiate(auto_15, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 16){ Object.Instantiate(auto_16, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 17){ Object.Instantiate(auto_17, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 18){ Object.Instantiate(auto_18, new Vector3(-2.5f,0,160), Quaternion.identity);}
			
				if(fab_type == 19){ Object.Instantiate(auto_19, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 20){ Object.Instantiate(auto_20, new Vector3(-2.5f,0,160), Quaternion.identity);}
				
				//Columnas
				if(fab_type == 21){ Object.Instantiate(obs_01, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 22){ Object.Instantiate(obs_02, new Vector3(0,0,160), Quaternion.identity);}
				if(fab_type == 23){ Object.Instantiate(obs_03, new Vector3(-2.5f,0,160), Quaternion.identity);}
				if(fab_type == 24){ Object.Instantiate(obs_04, new Vector3(4.5f,0,160), Quaternion.identity);}
				if(fab_type == 25){ Object.Instantiate(obs_05, new Vector3(-4.5f,0,160), Quaternion.identity);}
				if(fab_type == 26){ Object.Instantiate(obs_06, new Vector3(-4.5f,0,160), Quaternion.identity);}
			}
		}
	}
	
	/// <summary>
	/// Lays out pickups in short patterns, one arepa per 0.7 s tick at z=100. arepas_count steps 0,
	/// 1, ..., 21 and then wraps to 0, which is 22 ticks or about 15.4 s per cycle. A new pattern
	/// is drawn only at count 0, so a pattern runs uninterrupted, and ticks past its last index
	/// leave a gap. Pauses freeze both the count and the spawns, so a pattern resumes where it
	/// stopped.
	/// </summary>
	public virtual void Generate_Arepas() {
		if (!player_controller.enganchado && !game.pause){
			if (arepas_count == 0){arepas_side = (int)Mathf.Round(Random.Range(1,8));}
		
			// Patterns 1 and 2 step diagonally from the edge (x=±3) to the centre over counts
			// 0..3. The edge-side arepas are skipped while fab_place matches that side, but the
			// centre one at count 3 always spawns. For example, pattern 1 with fab_place 1
			// throughout gives only the arepa at x=0. fab_place is read on every tick, so a new
			// roll mid-pattern can drop just part of the row.
			if (arepas_side == 1){
				if (arepas_count == 0 && fab_place != 1){Object.Instantiate(arepa, new Vector3(3, 0, 100), Quaternion.identity);}
				if (arepas_count == 1 && fab_place != 1){Object.Instantiate(arepa, new Vector3(2, 0, 100), Quaternion.identity);}
				if (arepas_count == 2 && fab_place != 1){Object.Instantiate(arepa, new Vector3(1, 0, 100), Quaternion.identity);}
				if (arepas_count == 3){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
			}
		
			if (arepas_side == 2){
				if (arepas_count == 0 && fab_place != 1){Object.Instantiate(arepa, new Vector3(-3, 0, 100), Quaternion.identity);}
				if (arepas_count == 1 && fab_place != 1){Object.Instantiate(arepa, new Vector3(-2, 0, 100), Quaternion.identity);}
				if (arepas_count == 2 && fab_place != 1){Object.Instantiate(arepa, new Vector3(-1, 0, 100), Quaternion.identity);}
				if (arepas_count == 3){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
			}
		
			// Patterns 3 to 5 put three arepas on successive ticks at one x (0, +2.5 or -2.5) over
			// counts 0..2, with no fab_place check.
			if (arepas_side == 3){
				if (arepas_count == 0){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
				if (arepas_count == 1){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
				if (arepas_count == 2){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
			}
		
			if (arepas_side == 4){
				if (arepas_count == 0){Object.Instantiate(arepa, new Vector3(2.5f, 0, 100), Quaternion.identity);}
				if (arepas_count == 1){Object.Instantiate(arepa, new Vector3(2.5f, 0, 100), Quaternion.identity);}
				if (arepas_count == 2){Object.Instantiate(arepa, new Vector3(2.5f, 0, 100), Quaternion.identity);}
			}
			
			if (arepas_side == 5){
				if (arepas_count == 0){Object.Instantiate(arepa, new Vector3(-2.5f, 0, 100), Quaternion.identity);}
				if (arepas_count == 1){Object.Instantiate(arepa, new Vector3(-2.5f, 0, 100), Quaternion.identity);}
				if (arepas_count == 2){Object.Instantiate(arepa, new Vector3(-2.5f, 0, 100), Quaternion.identity);}
			}
		
			// Patterns 6 and 7 zigzag over counts 0..9. Pattern 6 runs from +3 through 0 to -3 and
			// back to 0, and pattern 7 is its mirror. Arepas with positive x are dropped while
			// fab_place is 1, those with negative x while it is 2, and the two centre ones always
			// spawn.
			if (arepas_side == 6){
				if (arepas_count == 0 && fab_place != 1){Object.Instantiate(arepa, new Vector3(3, 0, 100), Quaternion.identity);}
				if (arepas_count == 1 && fab_place != 1){Object.Instantiate(arepa, new Vector3(2, 0, 100), Quaternion.identity);}
				if (arepas_count == 2 && fab_place != 1){Object.Instantiate(arepa, new Vector3(1, 0, 100), Quaternion.identity);}
				if (arepas_count == 3){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
				if (arepas_count == 4 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-1, 0, 100), Quaternion.identity);}
				if (arepas_count == 5 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-2, 0, 100), Quaternion.identity);}
				if (arepas_count == 6 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-3, 0, 100), Quaternion.identity);}
				if (arepas_count == 7 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-2, 0, 100), Quaternion.identity);}
				if (arepas_count == 8 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-1, 0, 100), Quaternion.identity);}
				if (arepas_count == 9){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
			}
		
			if (arepas_side == 7){
				if (arepas_count == 0 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-3, 0, 100), Quaternion.identity);}
				if (arepas_count == 1 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-2, 0, 100), Quaternion.identity);}
				if (arepas_count == 2 && fab_place != 2){Object.Instantiate(arepa, new Vector3(-1, 0, 100), Quaternion.identity);}
				if (arepas_count == 3){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
				if (arepas_count == 4 && fab_place != 1){Object.Instantiate(arepa, new Vector3(1, 0, 100), Quaternion.identity);}
				if (arepas_count == 5 && fab_place != 1){Object.Instantiate(arepa, new Vector3(2, 0, 100), Quaternion.identity);}
				if (arepas_count == 6 && fab_place != 1){Object.Instantiate(arepa, new Vector3(3, 0, 100), Quaternion.identity);}
				if (arepas_count == 7 && fab_place != 1){Object.Instantiate(arepa, new Vector3(2, 0, 100), Quaternion.identity);}
				if (arepas_count == 8 && fab_place != 1){Object.Instantiate(arepa, new Vector3(1, 0, 100), Quaternion.identity);}
				if (arepas_count == 9){Object.Instantiate(arepa, new Vector3(0, 0, 100), Quaternion.identity);}
			}
		
			// The test is > 20, so count 21 is also visited: it spawns nothing in any pattern and
			// then wraps to 0.
			if(arepas_count > 20){
				arepas_count = 0;
			}else{
				arepas_count++;
			}
		}
	}
	
	/// <summary>
	/// Ends the round without saving. It moves the camera to the lose vantage, switches OnGUI to
	/// the Lose panel and stops all three repeating timers; CancelInvoke by name stops every
	/// pending repeat of that method. partidas and the global totals are left alone, so only won
	/// rounds count toward them.
	/// </summary>
	public virtual void Lose () {
		game_camera.transform.position = new Vector3(100,2.8f, -20);
		game.game_state = "Lose";
		CancelInvoke("Cronometro");
		CancelInvoke("Generate_Objects");
		CancelInvoke("Generate_Arepas");
		
		Object.Instantiate(admob_show, new Vector3(0, 0, 0), Quaternion.identity);
		
		// The crash sound follows hab_sound and the themes follow hab_music; the two settings are
		// checked separately.
		if(game.hab_sound == 1){ sound_choque.Play(); }
		if(game.hab_music == 1){
			sound_lose_theme.Play();
			if (game.map_selected == 1) sound_level_theme_1.Stop();
			if (game.map_selected == 2) sound_level_theme_2.Stop();
			if (game.map_selected == 3) sound_level_theme_3.Stop();
			if (game.map_selected == 4) sound_level_theme_4.Stop();
			if (game.map_selected == 5) sound_level_theme_5.Stop();
		}
	}
	
	/// <summary>
	/// Does the same teardown as Lose, using the win camera and theme, then adds this round's
	/// counts to the game-wide totals and saves. Best scores are updated later in WinCheck, which
	/// lets the Win panel still compare level_score against the old best to decide whether to show
	/// NUEVO RECORD.
	/// </summary>
	public virtual void Win () {
		game_camera.transform.position = new Vector3(-100,3.1f, -20);
		game.game_state = "Win";
		CancelInvoke("Cronometro");
		CancelInvoke("Generate_Objects");
		CancelInvoke("Generate_Arepas");
		
		Object.Instantiate(admob_show, new Vector3(0, 0, 0), Quaternion.identity);
		
		if(game.hab_music == 1){
			sound_win_theme.Play();
			if (game.map_selected == 1) sound_level_theme_1.Stop();
			if (game.map_selected == 2) sound_level_theme_2.Stop();
			if (game.map_selected == 3) sound_level_theme_3.Stop();
			if (game.map_selected == 4) sound_level_theme_4.Stop();
			if (game.map_selected == 5) sound_level_theme_5.Stop();
		}
		
		// Counts won rounds only. WinCheck compares it against the map unlock thresholds 2, 10 and
		// 20.
		game.partidas += 1;
		
		game.global_retrovisores += retrovisores;
		game.global_arepas += arepas;
		
		//ACTUALIZAR
		game.save_game();
	}
	
	/// <summary>
	/// Runs once, after CONTINUAR on the Win panel. It keeps the higher of this round's score and
	/// the stored best for the selected map, then tests the unlock thresholds in a fixed order.
	/// Each passing test overwrites game_state, so only the last qualifying unlock shows now and
	/// the others wait for a later WinCheck. For example, with partidas at 10 and maps 2 and 3 both
	/// locked, Unlock_Map_3 shows, and map 2 unlocks after the next win.
	/// </summary>
	public virtual void WinCheck () {
		if (game.map_selected == 1 && game.level_score > game.level_1_score) game.level_1_score = game.level_score;
		if (game.map_selected == 2 && game.level_score > game.level_2_score) game.level_2_score = game.level_score;
		if (game.map_selected == 3 && game.level_score > game.level_3_score) game.level_3_score = game.level_score;
		if (game.map_selected == 4 && game.level_score > game.level_4_score) game.level_4_score = game.level_score;
		if (game.map_selected == 5 && game.level_score > game.level_5_score) game.level_5_score = game.level_score;
		if (game.map_2 == 0 && game.partidas >= 2) game.game_state = "Unlock_Map_2";
		if (game.map_3 == 0 && game.partidas >= 10) game.game_state = "Unlock_Map_3";
		if (game.map_4 == 0 && game.partidas >= 20) game.game_state = "Unlock_Map_4";
		// Moto unlocks use the game-wide arepa total, with thresholds 80 and 120. They are tested
		// last, so they take priority over map unlocks.
		if (game.moto_2 == 0 && game.global_arepas >= 80) game.game_state = "Unlock_Moto_2";
		if (game.moto_3 == 0 && game.global_arepas >= 120) game.game_state = "Unlock_Moto_3";
		
		// global_score is the sum of the five per-map bests, recomputed right after one of them
		// may have changed.
		game.global_score = game.level_1_score + game.level_2_score + game.level_3_score + game.level_4_score + game.level_5_score;
		
		//ACTUALIZAR
		game.save_game();
		
		// If no unlock test passed, game_state still holds the WinCheck value set by the button,
		// so it goes straight to statistics; an unlock screen switches to statistics itself when
		// dismissed. The save above runs before the unlock screen sets its flag, which is why each
		// unlock screen saves again.
		if (game.game_state == "WinCheck") game.game_state = "Estadisticas";
	}
	
	/// <summary>
	/// Draws the screen for the current game_state. Unity can call it several times per frame for
	/// layout, repaint and input events, and GUI.Button returns true only on the click event.
	/// Positions are fractions of a 60-column by 36-row grid: on a 1200x720 screen,
	/// Screen.width*(20/60) = 400 px and Screen.height*(5/36) = 100 px. Most buttons only queue
	/// game_action or change game_state; the VOLVER buttons also load scene 0 directly.
	/// </summary>
	public virtual void OnGUI () {
		GUI.skin = mtd_skin;
		GUI.skin.button.fontSize = Screen.width / 22;
		GUI.skin.label.fontSize = Screen.width / 28;
		// GUI.depth orders drawing across scripts, and lower values are drawn on top. The unlock
		// and Loading overlays set it to 1 to sit above GUI drawn at depth 2.
		GUI.depth = 2;
		
		if (game.game_state == "Preplay"){
			title_skin.fontSize = Screen.width / 20;
			tutorial_text.fontSize = Screen.width / 43;
			tutorial_stats.fontSize = Screen.width / 30;
			tutorial_level.fontSize = Screen.width / 45;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), ui_preplayscreen, ScaleMode.StretchToFill, true);
			
			GUI.Label(new Rect(Screen.width*(13.0f/60),Screen.height*(2.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(3.0f/36))), "MOTO TAXI<color=yellow> DESTROYER</color>", title_skin);
			GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(11.0f/36), (Screen.width*(23.0f/60)), (Screen.height*(10.0f/36))), "Revienta la mayor cantidad de\nretrovisores antes de que\nculmine el tiempo. Acumula\nmayor puntaje rayando los\nautos y recolectando arepas.", tutorial_text);
			
			GUI.Label(new Rect(Screen.width*(17.0f/60),Screen.height*(22.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(2.0f/36))), "<color=white>MEJOR PUNTAJE DE NIVEL</color>", tutorial_level);
			
			// Shows the level name and the stored best for the selected map. Any other
			// map_selected value shows neither.
			if (game.map_selected == 1){ 
				GUI.Label(new Rect(Screen.width*(14.0f/60),Screen.height*(5.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(2.0f/36))), "NIVEL: <color=white>AU. PRADOS DEL ESTE</color>", tutorial_level);
				GUI.Label(new Rect(Screen.width*(20.0f/60),Screen.height*(24.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.level_1_score, tutorial_stats);
			}
			
			if (game.map_selected == 2){ 
				GUI.Label(new Rect(Screen.width*(14.0f/60),Screen.height*(5.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(2.0f/36))), "NIVEL: <color=white>AU. FRANCISCO FAJARDO</color>", tutorial_level);
				GUI.Label(new Rect(Screen.width*(20.0f/60),Screen.height*(24.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.level_2_score, tutorial_stats);
			}
			
			if (game.map_selected == 3){ 
				GUI.Label(new Rect(Screen.width*(14.0f/60),Screen.height*(5.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(2.0f/36))), "NIVEL: <color=white>COTA MIL</color>", tutorial_level);
				GUI.Label(new Rect(Screen.width*(20.0f/60),Screen.height*(24.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.level_3_score, tutorial_stats);
			}
			
			if (game.map_selected == 4){ 
				GUI.Label(new Rect(Screen.width*(14.0f/60),Screen.height*(5.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(2.0f/36))), "NIVEL: <color=white>AV. BOLÍVAR</color>", tutorial_level);
				GUI.Label(new Rect(Screen.width*(20.0f/60),Screen.height*(24.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.level_4_score, tutorial_stats);
			}
			
			if (game.map_selected == 5){ 
				GUI.Label(new Rect(Screen.width*(14.0f/60),Screen.height*(5.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(2.0f/36))), "NIVEL: <color=white>PUENTE RAFAEL URDANETA</color>", tutorial_level);
				GUI.Label(new Rect(Screen.width*(20.0f/60),Screen.height*(24.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.level_5_score, tutorial_stats);
			}
			
			// Queues Gameplay. game_state stays Preplay until the next Update runs it, so repeated
			// clicks before then just rewrite the same command.
			if (GUI.Button(new Rect(Screen.width*(20.0f/60),Screen.height*(28.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(5.0f/36))), "JUGAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game_action = "Gameplay";
			}
		}
		
		if (game.game_state == "Play"){
			GUI.DrawTexture (new Rect(Screen.width*(1.0f/60),Screen.height*(1.0f/36), (Screen.width*(19.0f/60)), (Screen.height*(3.0f/36))), ui_score, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture (new Rect(Screen.width*(36.0f/60),Screen.height*(1.0f/36), (Screen.width*(23.0f/60)), (Screen.height*(3.0f/36))), ui_time, ScaleMode.StretchToFill, true);
			// The bar width grows with play_time. At width 1200, play_time 30 and level_time 60 it
			// is 30*360/60 = 180 px, half of the 360 px track.
			GUI.DrawTexture (new Rect(Screen.width*(40.0f/60),Screen.height*(2.0f/36), (play_time * (Screen.width*(18.0f/60))/level_time), (Screen.height*(1.0f/36))), ui_time_bar, ScaleMode.ScaleAndCrop, true);
			
			// Uses the default label style from mtd_skin, whose font size was set to width/28
			// above.
			GUI.Label(new Rect(Screen.width*(2.0f/60),Screen.height*(1.0f/36), (Screen.width*(10.0f/60)), (Screen.height*(3.0f/36))),"" + game.level_score);
		}
		
		if (game.game_state  == "Lose"){
			lose_skin.fontSize = Screen.width / 38;
			GUI.DrawTexture (new Rect(Screen.width*(27.0f/60),Screen.height*(5.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(11.0f/36))), ui_peldiste, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*(27.0f/60),Screen.height*(17.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(3.0f/36))), "Muévete con cuidado a través de los autos,\nimpacta con ellos lateralmente.", lose_skin);
			// Queues a fresh Preplay on the same map.
			if (GUI.Button(new Rect(Screen.width*(30.0f/60),Screen.height*(21.0f/36), (Screen.width*(21.0f/60)), (Screen.height*(5.0f/36))), "REINTENTAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game_action = "Preplay";
			}
			// Picks a tip, 1..6, and sets the Loading state, so the Loading branch later in this
			// same OnGUI call draws the tip card as scene 0 is requested.
			if (GUI.Button(new Rect(Screen.width*(30.0f/60),Screen.height*(27.0f/36), (Screen.width*(21.0f/60)), (Screen.height*(5.0f/36))), "VOLVER")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.game_state = "Loading";
				consejos = (int)Mathf.Round(Random.Range(1,7));
				Application.LoadLevel(0);
			}
		}
		
		// Each map's line shows the best score that WinCheck has not updated yet, so it is the
		// best from before this round.
		if (game.game_state == "Win"){
			win_box_skin.fontSize = Screen.width / 35;
			break_score.fontSize = Screen.width / 45;
			GUI.DrawTexture (new Rect(Screen.width*(28.0f/60),Screen.height*(4.0f/36), (Screen.width*(24.0f/60)), (Screen.height*(10.0f/36))), ui_completado, ScaleMode.ScaleToFit, true);
			if (game.map_selected == 1)	GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(15.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(9.0f/36))), 
				"Puntaje: <color=yellow>" + game.level_score + "</color>\nMejor Puntaje: <color=yellow>" + game.level_1_score + "</color>\nRetrovisores: <color=yellow>" + retrovisores + "</color>\nArepas: <color=yellow>" + arepas + "</color>", win_box_skin);
			if (game.map_selected == 2)	GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(15.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(9.0f/36))), 
				"Puntaje: <color=yellow>" + game.level_score + "</color>\nMejor Puntaje: <color=yellow>" + game.level_2_score + "</color>\nRetrovisores: <color=yellow>" + retrovisores + "</color>\nArepas: <color=yellow>" + arepas + "</color>", win_box_skin);
			if (game.map_selected == 3)	GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(15.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(9.0f/36))), 
				"Puntaje: <color=yellow>" + game.level_score + "</color>\nMejor Puntaje: <color=yellow>" + game.level_3_score + "</color>\nRetrovisores: <color=yellow>" + retrovisores + "</color>\nArepas: <color=yellow>" + arepas + "</color>", win_box_skin);
			if (game.map_selected == 4)	GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(15.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(9.0f/36))), 
				"Puntaje: <color=yellow>" + game.level_score + "</color>\nMejor Puntaje: <color=yellow>" + game.level_4_score + "</color>\nRetrovisores: <color=yellow>" + retrovisores + "</color>\nArepas: <color=yellow>" + arepas + "</color>", win_box_skin);
			if (game.map_selected == 5)	GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(15.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(9.0f/36))), 
				"Puntaje: <color=yellow>" + game.level_score + "</color>\nMejor Puntaje: <color=yellow>" + game.level_5_score + "</color>\nRetrovisores: <color=yellow>" + retrovisores + "</color>\nArepas: <color=yellow>" + arepas + "</color>", win_box_skin);
			
			// Sets both the command and the intermediate WinCheck state. The state hides the Win
			// panel at once, and WinCheck tests it at the end to tell that no unlock screen was
			// chosen.
			if (GUI.Button(new Rect(Screen.width*(29.0f/60),Screen.height*(26.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game_action = "Win_Check";
				game.game_state = "WinCheck";
			}
			
			// Shown only while this round's score beats the stored best, which stays true on this
			// panel because the best is updated later.
			if (game.map_selected == 1 && game.level_score > game.level_1_score) GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(14.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(2.0f/36))), "NUEVO RECORD", break_score);
			if (game.map_selected == 2 && game.level_score > game.level_2_score) GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(14.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(2.0f/36))), "NUEVO RECORD", break_score);
			if (game.map_selected == 3 && game.level_score > game.level_3_score) GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(14.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(2.0f/36))), "NUEVO RECORD", break_score);
			if (game.map_selected == 4 && game.level_score > game.level_4_score) GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(14.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(2.0f/36))), "NUEVO RECORD", break_score);
			if (game.map_selected == 5 && game.level_score > game.level_5_score) GUI.Label(new Rect(Screen.width*(29.0f/60),Screen.height*(14.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(2.0f/36))), "NUEVO RECORD", break_score);
		}
		
		// Sets the flag on every draw. Testing the flag before setting it makes the unlock sound
		// play once, on the first OnGUI call in this state. The flag reaches storage when
		// CONTINUAR saves.
		if (game.game_state == "Unlock_Map_2"){
			GUI.depth = 1;
			if(game.hab_sound == 1 && game.map_2 == 0){sound_unlock.Play();}
			game.map_2 = 1;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			
			unlock_skin.fontSize = Screen.width / 25;
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(7.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "NIVEL 2: <color=yellow>DESBLOQUEADO</color>", unlock_skin);
			GUI.DrawTexture (new Rect(Screen.width*(17.0f/60),Screen.height*(10.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(16.0f/36))), ui_unlock_map_2, ScaleMode.StretchToFill, true);
			if (GUI.Button(new Rect(Screen.width*(19.0f/60),Screen.height*(27.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.save_game();
				game.game_state = "Estadisticas";
			}
		}
		
		// Works the same as the map 2 screen, using map_3 and its picture; the map 4 screen below
		// follows the same pattern.
		if (game.game_state == "Unlock_Map_3"){
			GUI.depth = 1;
			if(game.hab_sound == 1 && game.map_3 == 0){sound_unlock.Play();}
			game.map_3 = 1;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			
			unlock_skin.fontSize = Screen.width / 25;
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(7.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "NIVEL 3: <color=yellow>DESBLOQUEADO</color>", unlock_skin);
			GUI.DrawTexture (new Rect(Screen.width*(17.0f/60),Screen.height*(10.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(16.0f/36))), ui_unlock_map_3, ScaleMode.StretchToFill, true);
			if (GUI.Button(new Rect(Screen.width*(19.0f/60),Screen.height*(27.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.save_game();
				game.game_state = "Estadisticas";
			}
		}
		
		if (game.game_state == "Unlock_Map_4"){
			GUI.depth = 1;
			if(game.hab_sound == 1 && game.map_4 == 0){sound_unlock.Play();}
			game.map_4 = 1;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			
			unlock_skin.fontSize = Screen.width / 25;
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(7.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "NIVEL 4: <color=yellow>DESBLOQUEADO</color>", unlock_skin);
			GUI.DrawTexture (new Rect(Screen.width*(17.0f/60),Screen.height*(10.0f/36), (Screen.width*(26.0f/60)), (Screen.height*(16.0f/36))), ui_unlock_map_4, ScaleMode.StretchToFill, true);
			if (GUI.Button(new Rect(Screen.width*(19.0f/60),Screen.height*(27.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.save_game();
				game.game_state = "Estadisticas";
			}
		}
		
		// The moto unlock screens follow the same flag, sound and save pattern, with a narrower,
		// centred picture.
		if (game.game_state == "Unlock_Moto_2"){
			GUI.depth = 1;
			if(game.hab_sound == 1 && game.moto_2 == 0){sound_unlock.Play();}
			game.moto_2 = 1;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			
			unlock_skin.fontSize = Screen.width / 25;
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(7.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "MOTO <color=yellow>DESBLOQUEADA</color>", unlock_skin);
			GUI.DrawTexture (new Rect(Screen.width*(22.0f/60),Screen.height*(10.0f/36), (Screen.width*(16.0f/60)), (Screen.height*(16.0f/36))), ui_unlock_moto_2, ScaleMode.StretchToFill, true);
			if (GUI.Button(new Rect(Screen.width*(19.0f/60),Screen.height*(27.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.save_game();
				game.game_state = "Estadisticas";
			}
		}
		
		if (game.game_state == "Unlock_Moto_3"){
			GUI.depth = 1;
			if(game.hab_sound == 1 && game.moto_3 == 0){sound_unlock.Play();}
			game.moto_3 = 1;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			
			unlock_skin.fontSize = Screen.width / 25;
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(7.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "MOTO <color=yellow>DESBLOQUEADA</color>", unlock_skin);
			GUI.DrawTexture (new Rect(Screen.width*(22.0f/60),Screen.height*(10.0f/36), (Screen.width*(16.0f/60)), (Screen.height*(16.0f/36))), ui_unlock_moto_3, ScaleMode.StretchToFill, true);
			if (GUI.Button(new Rect(Screen.width*(19.0f/60),Screen.height*(27.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(5.0f/36))), "CONTINUAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.save_game();
				game.game_state = "Estadisticas";
			}
		}
		
		// Shows the game-wide totals, read from game on every call, with buttons to retry or
		// leave.
		if (game.game_state == "Estadisticas"){
			stats_skin.fontSize = Screen.width / 31;
			player_skin.fontSize = Screen.width / 35;
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), ui_statsscreen, ScaleMode.StretchToFill, true);
			
			GUI.DrawTexture (new Rect(Screen.width*(19.0f/60),Screen.height*(2.0f/36), (Screen.width*(22.0f/60)), (Screen.height*(10.0f/36))), ui_gamelogo, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect(Screen.width*(1.0f/60),Screen.height*(4.0f/36), (Screen.width*(10.0f/60)), (Screen.height*(3.0f/36))), ui_anilogo, ScaleMode.StretchToFill, true);
			
			GUI.Label(new Rect(Screen.width*(39.0f/60),Screen.height*(4.0f/36), (Screen.width*(20.0f/60)), (Screen.height*(3.0f/36))), "" + game.player_name, player_skin);
			
			// Counts unlocked content from six saved flags (map_2 to map_5, moto_2 and moto_3),
			// which matches the /6 shown; nothing in this class sets map_5. trolo is a local that
			// starts false on every call, so the count is rebuilt each time.
			int desbloqueables = 0;
	        bool trolo = false;
			if(!trolo){
				if (game.map_2 == 1) desbloqueables += 1;
				if (game.map_3 == 1) desbloqueables += 1;
				if (game.map_4 == 1) desbloqueables += 1;
				if (game.map_5 == 1) desbloqueables += 1;
				if (game.moto_2 == 1) desbloqueables += 1;
				if (game.moto_3 == 1) desbloqueables += 1;
				trolo = true;
			}
			
			GUI.Label(new Rect(Screen.width*(13.0f/60),Screen.height*(13.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(13.0f/36))), 
				"Total Puntaje: <color=white>" + game.global_score + "</color>\nTotal Retrovisores:  <color=white>" + game.global_retrovisores + "</color>\nTotal Arepas:  <color=white>" + game.global_arepas + "</color>\nDesbloqueables:  <color=white>" + desbloqueables + "/6</color>\nPartidas Jugadas:  <color=white>" + game.partidas + "</color>", stats_skin);
			
			// Queues Preplay and stops the win theme, which Win started and which otherwise keeps
			// playing into the next round.
			if (GUI.Button(new Rect(Screen.width*(31.0f/60),Screen.height*(27.0f/36), (Screen.width*(21.0f/60)), (Screen.height*(5.0f/36))), "REINTENTAR")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game_action = "Preplay";
				if(game.hab_music == 1){ sound_win_theme.Stop();}
			}
		
			// Works the same as the Lose panel's VOLVER: it picks a tip, shows Loading and loads
			// scene 0.
			if (GUI.Button(new Rect(Screen.width*(8.0f/60),Screen.height*(27.0f/36), (Screen.width*(21.0f/60)), (Screen.height*(5.0f/36))), "VOLVER")){
				if(game.hab_sound == 1){ sound_botones.Play();}
				game.game_state = "Loading";
				consejos = (int)Mathf.Round(Random.Range(1,7));
				Application.LoadLevel(0);
			}
		}
		
		// The overlay drawn after either VOLVER button. consejos selects one of six tips; any
		// other value draws the card with no text.
		if (game.game_state == "Loading"){
			GUI.depth = 1;
			beta_skin.fontSize = Screen.width / 35;
			title_skin.fontSize = Screen.width / 20;
			
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), alpha_background, ScaleMode.StretchToFill, true);
			GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(5.0f/36), (Screen.width*(30.0f/60)), (Screen.height*(2.0f/36))), "<color=white>...CARGANDO...</color>", title_skin);
			
			GUI.DrawTexture (new Rect(Screen.width*(13.0f/60),Screen.height*(9.0f/36), (Screen.width*(34.0f/60)), (Screen.height*(20.0f/36))), consejo_back, ScaleMode.StretchToFill, true);
			
			if (consejos == 1) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>Si te mueves\nen Moto\nque no se\nquede el Casco!</color>", beta_skin);
			if (consejos == 2) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>Pa' rodá tranquilo\nvete por el\nhombrillo, avisao!</color>", beta_skin);
			if (consejos == 3) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>En la Moto\nNO van seguro\nlos chamitos.\nEvita el susto!</color>", beta_skin);
			if (consejos == 4) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>Respeta las leyes\ny otros conductores\nPoltate bien campion!</color>", beta_skin);
			if (consejos == 5) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>En la Carretera\nno andes pirao\nporque te entrompas!</color>", beta_skin);
			if (consejos == 6) GUI.Label(new Rect(Screen.width*(15.0f/60),Screen.height*(14.0f/36), (Screen.width*(18.0f/60)), (Screen.height*(13.0f/36))), "<color=black>Las Arepas y\nPartidas desbloquean\ncontenido.</color>", beta_skin);
		}
	}
}
