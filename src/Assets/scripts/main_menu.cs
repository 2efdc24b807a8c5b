/*
 * Drives the game's main menu as a string-keyed state machine held in the static menu_state, which
 * Update and OnGUI both read every frame. Start resets the shared selections in game and sends a
 * first-run player to name entry, or loads saved progress. It then waits on a web request whose
 * success gates the secret unlock tap counter. Update moves the camera to a fixed x position per
 * screen, lifts unselected bike models out of view and starts or stops the menu music. OnGUI draws
 * the immediate-mode GUI for the current state, switches states on clicks, writes choices into
 * game's static fields and, before loading a gameplay scene, picks a loading tip.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class main_menu : MonoBehaviour {
		[System.NonSerialized]
		public static string menu_state = "Principal";
		/// <summary>
		/// Set only by Start, after the web request finishes with no error. While it is false, taps
		/// on the secret button are not counted.
		/// </summary>
		public bool connected_player;
		//Login del Jugador
		public bool secret_unlock;
		/// <summary>
		/// Taps on the hidden button in the Principal screen. It grows only while map 5 is locked
		/// and connected_player is true, and reaching exactly 35 opens the Unlock screen.
		/// </summary>
		public int secret_count;
		/// <summary>
		/// Buffer for the Welcome text field. OnGUI caps it at 10 characters and rewrites it in
		/// upper case.
		/// </summary>
		public string input_player_name;
		//Consejos del Juego
		public int consejos;
		//Musica del Juego
		public bool music_played;
		//Variables de GUI
		public GUISkin mtd_skin;
		/// <summary>
		/// The top of every OnGUI call recomputes the font sizes of footer, welcome, model,
		/// model_info, title and beta from the screen width. Any font size set on those styles in
		/// the inspector is therefore overridden.
		/// </summary>
		public GUIStyle options_button = new GUIStyle ();
		public GUIStyle secret_button = new GUIStyle ();
		public GUIStyle footer_skin = new GUIStyle ();
		public GUIStyle welcome_skin = new GUIStyle ();
		public GUIStyle back_button = new GUIStyle ();
		public GUIStyle moto_1_btn = new GUIStyle ();
		public GUIStyle moto_2_btn = new GUIStyle ();
		public GUIStyle moto_3_btn = new GUIStyle ();
		public GUIStyle model_skin = new GUIStyle ();
		public GUIStyle model_info_skin = new GUIStyle ();
		public GUIStyle title_skin = new GUIStyle ();
		public GUIStyle map_1_btn = new GUIStyle ();
		public GUIStyle map_2_btn = new GUIStyle ();
		public GUIStyle map_3_btn = new GUIStyle ();
		public GUIStyle map_4_btn = new GUIStyle ();
		public GUIStyle map_5_btn = new GUIStyle ();
		public GUIStyle beta_skin = new GUIStyle ();
		//Intro y Menu del Juego
		public Texture2D scc_tags;
		/// <summary>
		/// Drawn full-screen behind the Unlock and Loading overlays, so the menu underneath is
		/// covered.
		/// </summary>
		public Texture2D alpha_background;
		public Texture2D map_5_unlock;
		public Texture2D map_1_preview;
		public Texture2D map_2_preview;
		public Texture2D map_3_preview;
		public Texture2D map_4_preview;
		public Texture2D map_5_preview;
		/// <summary>
		/// Drawn in place of any locked bike or map button. A locked entry therefore shows an image
		/// but has nothing to click.
		/// </summary>
		public Texture2D lock_moto;
		public Texture2D consejo_back;
		//Audios Típicos
		public AudioSource menu_theme;
		public AudioSource sound_botones;
		public AudioSource sound_unlock;
		public AudioSource sound_moto_1_select;
		public AudioSource sound_moto_2_select;
		public AudioSource sound_moto_3_select;
		//Scene Camera y Modelos de Motos
		public Camera game_camera;
		/// <summary>
		/// Scene models of the three bikes. Update keeps the selected one at y 1.2 and parks the
		/// other two at y 100.
		/// </summary>
		public GameObject view_moto_1;
		public GameObject view_moto_2;
		public GameObject view_moto_3;

		/// <summary>
		/// Unity runs an IEnumerator Start as a coroutine, so the menu is drawn and usable while
		/// the request below is pending. Until it completes, connected_player stays false.
		/// </summary>
		public IEnumerator Start () {
				game.game_state = "Menu";
				game.moto_selected = 1;
				game.map_selected = 1;
				// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch with nothing
				// saved goes to Welcome with an empty name. Any nonzero stored value loads
				// progress through game.load_game and opens Principal.
				if (PlayerPrefs.GetInt("quarebex") == 0) {
						game.player_name = string.Empty;
						menu_state = "Welcome";
				} else {
						game.load_game ();
						menu_state = "Principal";
				}
				WWW conexion = InternetConnection ();
				// Yielding a WWW suspends the coroutine until the download finishes or fails.
				yield return conexion;
				// Only a null or empty error counts as connected. A failed request leaves the flag
				// false, and nothing here tries again.
				if (string.IsNullOrEmpty (conexion.error)) connected_player = true;
		}
		/// <summary>
		/// Sets the camera x to 0 for Principal, 20 for Moto and 40 for Mapa, keeping y and z.
		/// Welcome, Unlock and Loading leave the camera wherever it last was.
		/// </summary>
		public void Update () {
				if (menu_state == "Principal") {
						Vector3 cam_pos = game_camera.transform.position;
						cam_pos.x = 0;
						game_camera.transform.position = cam_pos;
				}
				if (menu_state == "Moto") {
						Vector3 cam_pos = game_camera.transform.position;
						cam_pos.x = 20;
						game_camera.transform.position = cam_pos;
				}
				if (menu_state == "Mapa") {
						Vector3 cam_pos = game_camera.transform.position;
						cam_pos.x = 40;
						game_camera.transform.position = cam_pos;
				}
				// Shows only the selected bike by putting it at y 1.2 and the others at y 100. If
				// moto_selected is outside 1 to 3, no branch runs and all three keep their last
				// heights.
				if (game.moto_selected == 1) {
						Vector3 pos_moto_1 = view_moto_1.transform.position;
						pos_moto_1.y = 1.2f;
						view_moto_1.transform.position = pos_moto_1;
						Vector3 pos_moto_2 = view_moto_2.transform.position;
						pos_moto_2.y = 100;
						view_moto_2.transform.position = pos_moto_2;
						Vector3 pos_moto_3 = view_moto_3.transform.position;
						pos_moto_3.y = 100;
						view_moto_3.transform.position = pos_moto_3;
				}
				if (game.moto_selected == 2) {
						Vector3 pos_moto_1 = view_moto_1.transform.position;
						pos_moto_1.y = 100;
						view_moto_1.transform.position = pos_moto_1;
						Vector3 pos_moto_2 = view_moto_2.transform.position;
						pos_moto_2.y = 1.2f;
						view_moto_2.transform.position = pos_moto_2;
						Vector3 pos_moto_3 = view_moto_3.transform.position;
						pos_moto_3.y = 100;
						view_moto_3.transform.position = pos_moto_3;
				}
				if (game.moto_selected == 3) {
						Vector3 pos_moto_1 = view_moto_1.transform.position;
						pos_moto_1.y = 100;
						view_moto_1.transform.position = pos_moto_1;
						Vector3 pos_moto_2 = view_moto_2.transform.position;
						pos_moto_2.y = 100;
						view_moto_2.transform.position = pos_moto_2;
						Vector3 pos_moto_3 = view_moto_3.transform.position;
						pos_moto_3.y = 1.2f;
						view_moto_3.transform.position = pos_moto_3;
				}
				// music_played latches, so Play runs once when hab_music becomes 1 rather than
				// every frame. The next branch likewise stops the clip once when hab_music becomes
				// 0. Any other hab_music value changes nothing.
				if (game.hab_music == 1 && !music_played) {
						menu_theme.Play ();
						music_played = true;
				}
				if (game.hab_music == 0 && music_played) {
						menu_theme.Stop ();
						music_played = false;
				}
		}

		/// <summary>
		/// Unity can call OnGUI several times per frame, once per GUI event, so everything here
		/// must be safe to repeat. Each rect uses a grid of 60 columns by 36 rows in integer
		/// arithmetic. For example, Screen.width*8/60 at 1280 px is 10240/60, which truncates to
		/// 170.
		/// </summary>
		public void OnGUI () {
				// Depth 2 sorts this GUI behind GUI with a smaller depth. The Unlock and Loading
				// overlays lower it to 1.
				GUI.depth = 2;
				GUI.skin = mtd_skin;
				// GUI.skin.button belongs to the shared skin, so this size stays set until
				// changed. At 1280 px buttons get 64 and the footer gets 1280/65 = 19. Moto and
				// Mapa shrink the button size later in the same call, and the next call restores
				// it here.
				GUI.skin.button.fontSize = Screen.width/20;
				footer_skin.fontSize = Screen.width/65;
				welcome_skin.fontSize = Screen.width/30;
				model_skin.fontSize = Screen.width/20;
				model_info_skin.fontSize = Screen.width/50;
				title_skin.fontSize = Screen.width/25;
				beta_skin.fontSize = Screen.width/55;
				if (menu_state == "Welcome") {
						GUI.Label (new Rect (Screen.width*1/60, Screen.height*34/36, Screen.width*58/60, Screen.height*1/36), "Quarebex Studios ® <b>www.quarebex.example</b> - Game Designer: Carlos Mendoza. Derechos Reservados. Venezuela.", footer_skin);
						GUI.Label (new Rect (Screen.width*8/60, Screen.height*17/36, Screen.width*23/60, Screen.height*2/36), "INGRESA TU NOMBRE", welcome_skin);
						GUI.Label (new Rect (Screen.width*8/60, Screen.height*19/36, Screen.width*23/60, Screen.height*2/36), "<b><color=white>MAX. 10 CARACTERES</color></b>", footer_skin);
						GUI.skin.textField.fontSize = Screen.width/15;
						// The third argument limits input to 10 characters. Passing in the
						// upper-cased text makes the stored name upper case from the next pass on.
						input_player_name = GUI.TextField (new Rect (Screen.width*5/60, Screen.height*21/36, Screen.width*29/60, Screen.height*5/36), input_player_name.ToUpper(), 10);
						// GUI.Button is evaluated first, so the button is drawn even when saving
						// is blocked. Saving needs the game not paused and a non-empty name; a
						// name of only spaces still passes.
						if (GUI.Button (new Rect (Screen.width*8/60, Screen.height*27/36, Screen.width*23/60, Screen.height*5/36), "GUARDAR") && !game.pause && input_player_name != string.Empty) {
								if (game.hab_sound == 1) sound_botones.Play ();
								game.player_name = input_player_name;
								game.save_game ();
								menu_state = "Principal";
						}
				}
				if (menu_state == "Principal") {
						GUI.Label (new Rect (Screen.width*1/60, Screen.height*34/36, Screen.width*58/60, Screen.height*1/36), "Quarebex Studios ® <b>www.quarebex.example</b> - Game Designer: Carlos Mendoza. Derechos Reservados. Venezuela.", footer_skin);
						// Entering the bike screen plays the click plus the currently selected
						// bike's sound, if sound is enabled.
						if (GUI.Button (new Rect (Screen.width*8/60, Screen.height*18/36, Screen.width*23/60, Screen.height*5/36), "JUGAR") && !game.pause) {
								if (game.hab_sound == 1) {
										sound_botones.Play ();
										if (game.moto_selected == 1) sound_moto_1_select.Play ();
										if (game.moto_selected == 2) sound_moto_2_select.Play ();
										if (game.moto_selected == 3) sound_moto_3_select.Play ();
								}
								menu_state = "Moto";
						}
						if (GUI.Button (new Rect (Screen.width*8/60, Screen.height*24/36, Screen.width*23/60, Screen.height*5/36), "PUNTAJES") && !game.pause) {
								if (game.hab_sound == 1) sound_botones.Play ();
								// Random.Range with int arguments excludes the upper bound, giving
								// 1 to 5, one per tip in the Loading branch. Mathf.Round leaves
								// that whole number unchanged. Loading is set before LoadLevel so
								// the tip overlay is what OnGUI draws, then build index 1 is
								// loaded.
								consejos = (int)Mathf.Round (Random.Range (1, 6));
								menu_state = "Loading";
								Application.LoadLevel (1);
						}
						// Unlike the other buttons here, this one is not blocked by pause. It sets
						// game.pause, which disables JUGAR, PUNTAJES, the secret button and the
						// Welcome save. Nothing in this file clears it.
						if (GUI.Button (new Rect (Screen.width*52/60, Screen.height*2/36, Screen.width*6/60, Screen.height*6/36), "", options_button)) {
								if (game.hab_sound == 1) sound_botones.Play ();
								game.pause = true;
						}
						GUI.DrawTexture (new Rect (Screen.width*2/60, Screen.height*31/36, Screen.width*7/60, Screen.height*2/36), scc_tags);
						if (GUI.Button (new Rect (Screen.width*36/60, Screen.height*4/36, Screen.width*10/60, Screen.height*10/36), "", secret_button) && !game.pause) {
								// A tap counts only while map 5 is locked and the connection check
								// succeeded. The 35th counted tap opens Unlock. The count stays at
								// 35 afterwards, so later taps on this button reopen the Unlock
								// screen, which then skips the unlock and its sound.
								if (game.map_5 == 0 && connected_player) secret_count += 1;
								if (secret_count == 35) menu_state = "Unlock";
						}
				}
				if (menu_state == "Unlock") {
						GUI.depth = 1;
						// OnGUI repeats while the state stays Unlock, so this guard sets map_5 and
						// plays the sound only on the first pass. The change is persisted only by
						// save_game when CONTINUAR is clicked.
						if (game.map_5 == 0) {
								game.map_5 = 1;
								if (game.hab_sound == 1) sound_unlock.Play ();
						}
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), alpha_background);
						welcome_skin.fontSize = Screen.width/25;
						GUI.Label (new Rect (Screen.width*15/60, Screen.height*7/36, Screen.width*30/60, Screen.height*2/36), "NIVEL SECRETO: <color=yellow>DESBLOQUEADO</color>", welcome_skin);
						GUI.DrawTexture (new Rect (Screen.width*17/60, Screen.height*10/36, Screen.width*26/60, Screen.height*16/36), map_5_unlock);
						if (GUI.Button (new Rect (Screen.width*19/60, Screen.height*27/36, Screen.width*22/60, Screen.height*5/36), "CONTINUAR")) {
								if (game.hab_sound == 1) sound_botones.Play ();
								game.save_game ();
								menu_state = "Principal";
						}
				}
				if (menu_state == "Moto") {
						// Smaller button text for this screen only. The top of OnGUI resets it on
						// every call.
						GUI.skin.button.fontSize = Screen.width/27;
						if (GUI.Button (new Rect (Screen.width*31/60, Screen.height*28/36, Screen.width*23/60, Screen.height*5/36), "SELECCIONAR")) {
								if (game.hab_sound == 1) sound_botones.Play ();
								menu_state = "Mapa";
						}
						if (GUI.Button (new Rect (0, Screen.height*28/36, Screen.width*6/60, Screen.height*5/36), "", back_button)) {
								if (game.hab_sound == 1) sound_botones.Play ();
								menu_state = "Principal";
						}
						GUI.Label (new Rect (Screen.width*4/60, Screen.height*7/36, Screen.width*22/60, Screen.height*1/36), "SELECCIÓN DE MOTO", footer_skin);
						// A bike button is drawn only when that bike's flag equals 1, and bikes 2
						// and 3 show the lock image otherwise. Picking a bike plays its sound and
						// stops the other two, so only one bike clip plays at a time.
						if (game.moto_1 == 1) {
								if (GUI.Button (new Rect (Screen.width*28/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), "", moto_1_btn)) {
										game.moto_selected = 1;
										if (game.hab_sound == 1) {
												sound_moto_1_select.Play ();
												sound_moto_2_select.Stop ();
												sound_moto_3_select.Stop ();
										}
								}
						}
						if (game.moto_2 == 1) {
								if (GUI.Button (new Rect (Screen.width*38/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), "", moto_2_btn)) {
										game.moto_selected = 2;
										if (game.hab_sound == 1) {
												sound_moto_2_select.Play ();
												sound_moto_1_select.Stop ();
												sound_moto_3_select.Stop ();
										}
								}
						} else GUI.DrawTexture (new Rect (Screen.width*38/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), lock_moto);
						if (game.moto_3 == 1) {
								if (GUI.Button (new Rect (Screen.width*48/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), "", moto_3_btn)) {
										game.moto_selected = 3;
										if (game.hab_sound == 1) {
											sound_moto_3_select.Play ();
											sound_moto_1_select.Stop ();
											sound_moto_2_select.Stop ();
										}
								}
						} else GUI.DrawTexture (new Rect (Screen.width*48/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), lock_moto);
						if (game.moto_selected == 1) {
								// Each bike name is drawn twice: a black copy offset by 0.2 grid
								// units, then the normal copy on top, which gives a drop shadow.
								// The map titles use the same pattern.
								GUI.Label (new Rect (Screen.width*31.2f/60, Screen.height*17.2f/36, Screen.width*23/60, Screen.height*3/36), "<color=black>LA TEMBLADORA</color>", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*17/36, Screen.width*23/60, Screen.height*3/36), "LA TEMBLADORA", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*20/36, Screen.width*23/60, Screen.height*2/36), "Modelo: Scooter", model_info_skin);
								GUI.Box (new Rect (Screen.width*31/60, Screen.height*22/36, Screen.width*23/60, Screen.height*4/36), "");
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*23/36, Screen.width*23/60, Screen.height*2/36), "<color=white>Velocidad: <b>5/10</b>  Daño: <b>3/10</b></color>", model_info_skin);
						}
						if (game.moto_selected == 2) {
								GUI.Label (new Rect (Screen.width*31.2f/60, Screen.height*17.2f/36, Screen.width*23/60, Screen.height*3/36), "<color=black>LA ESPECIAL</color>", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*17/36, Screen.width*23/60, Screen.height*3/36), "LA ESPECIAL", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*20/36, Screen.width*23/60, Screen.height*2/36), "Modelo: YT115", model_info_skin);
								GUI.Box (new Rect (Screen.width*31/60, Screen.height*22/36, Screen.width*23/60, Screen.height*4/36), "");
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*23/36, Screen.width*23/60, Screen.height*2/36), "<color=white>Velocidad: <b>8/10</b>  Daño: <b>5/10</b></color>", model_info_skin);
						}
						if (game.moto_selected == 3) {
								GUI.Label (new Rect (Screen.width*31.2f/60, Screen.height*17.2f/36, Screen.width*23/60, Screen.height*3/36), "<color=black>EL MODELAZO</color>", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*17/36, Screen.width*23/60, Screen.height*3/36), "EL MODELAZO", model_skin);
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*20/36, Screen.width*23/60, Screen.height*2/36), "Modelo: RXZ135", model_info_skin);
								GUI.Box (new Rect (Screen.width*31/60, Screen.height*22/36, Screen.width*23/60, Screen.height*4/36), "");
								GUI.Label (new Rect (Screen.width*31/60, Screen.height*23/36, Screen.width*23/60, Screen.height*2/36), "<color=white>Velocidad: <b>9/10</b>  Daño: <b>10/10</b></color>", model_info_skin);
						}
				}
				if (menu_state == "Mapa") {
						GUI.skin.button.fontSize = Screen.width/27;
						if (GUI.Button (new Rect (0, Screen.height*28/36, Screen.width*6/60, Screen.height*5/36), "", back_button)) {
								if (game.hab_sound == 1) sound_botones.Play ();
								menu_state = "Moto";
						}
						// Picks between two layouts. While map 5 is locked there are four 9-unit
						// buttons in a 2x2 grid and the preview sits at column 6. Once it is
						// unlocked there are five 8-unit buttons and the preview moves to column 3
						// to make room.
						if (game.map_5 == 0) {
								if (game.map_selected == 1) {
										GUI.DrawTexture (new Rect (Screen.width*6/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_1_preview);
										GUI.Label (new Rect (Screen.width*6.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AU. PRADOS DEL ESTE</color>", title_skin);
										GUI.Label (new Rect (Screen.width*6/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AU. PRADOS DEL ESTE", title_skin);
								}
								if (game.map_selected == 2) {
										GUI.DrawTexture (new Rect (Screen.width*6/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_2_preview);
										GUI.Label (new Rect (Screen.width*6.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AU. FRANCISCO FAJARDO</color>", title_skin);
										GUI.Label (new Rect (Screen.width*6/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AU. FRANCISCO FAJARDO", title_skin);
								}
								if (game.map_selected == 3) {
										GUI.DrawTexture (new Rect (Screen.width*6/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_3_preview);
										GUI.Label (new Rect (Screen.width*6.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>COTA MIL</color>", title_skin);
										GUI.Label (new Rect (Screen.width*6/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "COTA MIL", title_skin);
								}
								if (game.map_selected == 4) {
										GUI.DrawTexture (new Rect (Screen.width*6/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_4_preview);
										GUI.Label (new Rect (Screen.width*6.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AV. BOLIVAR</color>", title_skin);
										GUI.Label (new Rect (Screen.width*6/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AV. BOLIVAR", title_skin);
								}
								// Map 1 has no lock check, so it is always selectable in both
								// layouts.
								if (GUI.Button (new Rect (Screen.width*35/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), "", map_1_btn)) {
										if (game.hab_sound == 1) sound_botones.Play ();
										game.map_selected = 1;
								}
								if (game.map_2 == 1) {
										if (GUI.Button (new Rect (Screen.width*45/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), "", map_2_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 2;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*45/60, Screen.height*7/36, Screen.width*9/60, Screen.height*9/36), lock_moto);
								if (game.map_3 == 1) {
										if (GUI.Button (new Rect (Screen.width*35/60, Screen.height*17/36, Screen.width*9/60, Screen.height*9/36), "", map_3_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 3;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*35/60, Screen.height*17/36, Screen.width*9/60, Screen.height*9/36), lock_moto);
								if (game.map_4 == 1) {
										if (GUI.Button (new Rect (Screen.width*45/60, Screen.height*17/36, Screen.width*9/60, Screen.height*9/36), "", map_4_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 4;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*45/60, Screen.height*17/36, Screen.width*9/60, Screen.height*9/36), lock_moto);
						}
						if (game.map_5 == 1) {
								if (game.map_selected == 1) {
										GUI.DrawTexture (new Rect (Screen.width*3/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_1_preview);
										GUI.Label (new Rect (Screen.width*3.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AU. PRADOS DEL ESTE</color>", title_skin);
										GUI.Label (new Rect (Screen.width*3/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AU. PRADOS DEL ESTE", title_skin);
								}
								if (game.map_selected == 2) {
										GUI.DrawTexture (new Rect (Screen.width*3/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_2_preview);
										GUI.Label (new Rect (Screen.width*3.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AU. FRANCISCO FAJARDO</color>", title_skin);
										GUI.Label (new Rect (Screen.width*3/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AU. FRANCISCO FAJARDO", title_skin);
								}
								if (game.map_selected == 3) {
										GUI.DrawTexture (new Rect (Screen.width*3/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_3_preview);
										GUI.Label (new Rect (Screen.width*3.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>COTA MIL</color>", title_skin);
										GUI.Label (new Rect (Screen.width*3/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "COTA MIL", title_skin);
								}
								if (game.map_selected == 4) {
										GUI.DrawTexture (new Rect (Screen.width*3/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_4_preview);
										GUI.Label (new Rect (Screen.width*3.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>AV. BOLIVAR</color>", title_skin);
										GUI.Label (new Rect (Screen.width*3/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "AV. BOLIVAR", title_skin);
								}
								// Only this layout can set map_selected to 5, so only this layout
								// draws the map 5 preview.
								if (game.map_selected == 5) {
										GUI.DrawTexture (new Rect (Screen.width*3/60, Screen.height*7/36, Screen.width*27/60, Screen.height*17/36), map_5_preview);
										GUI.Label (new Rect (Screen.width*3.2f/60, Screen.height*25.2f/36, Screen.width*27/60, Screen.height*2/36), "<color=black>PUENTE RAFAEL URDANETA</color>", title_skin);
										GUI.Label (new Rect (Screen.width*3/60, Screen.height*25/36, Screen.width*27/60, Screen.height*2/36), "PUENTE RAFAEL URDANETA", title_skin);
								}
								if (GUI.Button (new Rect (Screen.width*31/60, Screen.height*7/36, Screen.width*8/60, Screen.height*8/36), "", map_1_btn)) {
										if (game.hab_sound == 1) sound_botones.Play ();
										game.map_selected = 1;
								}
								if (game.map_2 == 1) {
										if (GUI.Button (new Rect (Screen.width*40/60, Screen.height*7/36, Screen.width*8/60, Screen.height*8/36), "", map_2_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 2;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*40/60, Screen.height*7/36, Screen.width*8/60, Screen.height*8/36), lock_moto);
								if (game.map_3 == 1) {
										if (GUI.Button (new Rect (Screen.width*49/60, Screen.height*7/36, Screen.width*8/60, Screen.height*8/36), "", map_3_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 3;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*49/60, Screen.height*7/36, Screen.width*8/60, Screen.height*8/36), lock_moto);
								if (game.map_4 == 1) {
										if (GUI.Button (new Rect (Screen.width*36/60, Screen.height*16/36, Screen.width*8/60, Screen.height*8/36), "", map_4_btn)) {
												if (game.hab_sound == 1) sound_botones.Play ();
												game.map_selected = 4;
										}
								} else GUI.DrawTexture (new Rect (Screen.width*36/60, Screen.height*16/36, Screen.width*8/60, Screen.height*8/36), lock_moto);
								if (GUI.Button (new Rect (Screen.width*45/60, Screen.height*16/36, Screen.width*8/60, Screen.height*8/36), "", map_5_btn)) {
										if (game.hab_sound == 1) sound_botones.Play ();
										game.map_selected = 5;
								}
						}
						// Like PUNTAJES, this picks a tip and shows the Loading overlay. It then
						// loads build index 3, leaving the chosen bike and map in
						// game.moto_selected and game.map_selected.
						if (GUI.Button (new Rect (Screen.width*18/60, Screen.height*29/36, Screen.width*24/60, Screen.height*5/36), "SELECCIONAR")) {
								consejos = (int)Mathf.Round (Random.Range (1, 6));
								menu_state = "Loading";
								if (game.hab_sound == 1) sound_botones.Play ();
								Application.LoadLevel (3);
						}
				}
				// Full-screen tip card drawn on top at depth 1, with larger title and tip fonts.
				// consejos, set to 1 to 5 just before entering this state, chooses which of the
				// five tips appears.
				if (menu_state == "Loading") {
						GUI.depth = 1;
						beta_skin.fontSize = Screen.width/35;
						title_skin.fontSize = Screen.width/20;
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), alpha_background);
						GUI.Label (new Rect (Screen.width*15/60, Screen.height*5/36, Screen.width*30/60, Screen.height*2/36), "<color=white>...CARGANDO...</color>", title_skin);
						GUI.DrawTexture (new Rect (Screen.width*13/60, Screen.height*9/36, Screen.width*34/60, Screen.height*20/36), consejo_back);
						if (consejos == 1) GUI.Label (new Rect (Screen.width*15/60, Screen.height*14/36, Screen.width*18/60, Screen.height*13/36), "<color=black>Si te mueves\nen Moto\nque no se\nquede el Casco!</color>", beta_skin);
						if (consejos == 2) GUI.Label (new Rect (Screen.width*15/60, Screen.height*14/36, Screen.width*18/60, Screen.height*13/36), "<color=black>Pa' rodá tranquilo\nvete por el\nhombrillo, avisao!</color>", beta_skin);
						if (consejos == 3) GUI.Label (new Rect (Screen.width*15/60, Screen.height*14/36, Screen.width*18/60, Screen.height*13/36), "<color=black>En la Moto\nNO van seguro\nlos chamitos.\nEvita el susto!</color>", beta_skin);
						if (consejos == 4) GUI.Label (new Rect (Screen.width*15/60, Screen.height*14/36, Screen.width*18/60, Screen.height*13/36), "<color=black>Respeta las leyes\ny otros conductores\nPoltate bien campion!</color>", beta_skin);
						if (consejos == 5) GUI.Label (new Rect (Screen.width*15/60, Screen.height*14/36, Screen.width*18/60, Screen.height*13/36), "<color=black>En la Carretera\nno andes pirao\nporque te entrompas!</color>", beta_skin);
				}
		}

		/// <summary>
		/// Creating the WWW starts the request that Start yields on. Only whether it ends with an
		/// error is used; its content is never read.
		/// </summary>
		public WWW InternetConnection () {
			return new WWW ("http://www.google.com");
		}
}
