/*
 * Draws the pause screen with immediate-mode GUI and toggles it with the Escape key, both keyed on
 * the shared game.pause flag. menu_state picks the page OnGUI draws: "Home" or "" shows the main
 * buttons, and "Opciones", "Reset", "Creditos" and "Salir" show their own pages, each with a way
 * back. The options page writes the music, sound and camera settings both to the game fields and
 * to PlayerPrefs, saving at once. Every button, and Escape, plays sound_botones first when
 * game.hab_sound is 1.
 */
using UnityEngine;

[System.Serializable]
public class pause_menu : MonoBehaviour {
    /// <summary>
    /// Page shown while paused. "Home" and "" both draw the main page; "Opciones", "Reset",
    /// "Creditos" and "Salir" draw their own pages, and any other value draws only the background
    /// and footer.
    /// </summary>
    public string menu_state = "Home";   

    /// <summary>
    /// Stretched over the whole screen behind every pause page; logo is drawn on the main and
    /// credits pages.
    /// </summary>
    public Texture2D background;
    public Texture2D logo;

    /// <summary>
    /// Assigned to GUI.skin on every OnGUI call; its button and label font sizes are then rewritten
    /// from the screen width, so sizes set on the skin asset are replaced at run time.
    /// </summary>
    public GUISkin menu_skin;
    public GUIStyle footer_skin = new GUIStyle();
    public GUIStyle facebook_btn = new GUIStyle();
    public GUIStyle twitter_btn = new GUIStyle();
    public GUIStyle google_btn = new GUIStyle();
    public GUIStyle youtube_btn = new GUIStyle();
    public GUIStyle title_skin = new GUIStyle();
    public GUIStyle opciones_text = new GUIStyle();
    public GUIStyle opciones_select = new GUIStyle();
    public GUIStyle opciones_btn = new GUIStyle();
    public GUIStyle info_skin = new GUIStyle();

    /// <summary>
    /// Escape toggles pause. Opening always starts at "Home", so a page left open earlier, such as
    /// the exit prompt, isn't shown again; closing clears menu_state.
    /// </summary>
    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)){
            if (game.hab_sound == 1){
                sound_botones.Play();
            }
            if (!game.pause){
                game.pause = true;
                menu_state = "Home";
            }
            else if (game.pause){
                game.pause = false;
                menu_state = "";
            }
        }
    }

    /// <summary>
    /// Click sound played by every button and by Escape, only when game.hab_sound equals 1.
    /// </summary>
    public AudioSource sound_botones;
    /// <summary>
    /// Unity may call OnGUI several times per frame, once per GUI event, so the whole menu is
    /// rebuilt on each call; GUI.Button returns true only during the event that completes a click,
    /// and that is when each branch changes state.
    /// </summary>
    public void OnGUI(){

            GUI.skin = menu_skin;
            #region FONT_SIZE
            GUI.depth = 0;
            // Font sizes follow the screen width through integer division. At 1280 pixels wide:
            // buttons 42, labels 85, footer 23, titles 58, option values and buttons 25, option
            // names 36, info text 32.
            GUI.skin.button.fontSize = Screen.width / 30;
            GUI.skin.label.fontSize = Screen.width / 15;
            footer_skin.fontSize = Screen.width / 55;
            title_skin.fontSize = Screen.width / 22;
            opciones_select.fontSize = Screen.width / 50;
            opciones_btn.fontSize = Screen.width / 50;
            opciones_text.fontSize = Screen.width / 35;
            info_skin.fontSize = Screen.width / 40;
            #endregion

            // When not paused, OnGUI only sets the styles above and draws nothing.
            if (game.pause == true)
            {
                // Drawn first so every later label and button lies over it; alpha blending is on.
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),background, ScaleMode.StretchToFill, true);
                #region FOOTER MENU
                // Positions are fractions of the screen, multiplied before dividing so integer
                // math keeps them: at 1280×720 the footer starts at x = 1280*6/36 = 213 and y =
                // 720*57/60 = 684, whereas 6/36 computed first would be 0. Most rects use a grid
                // of sixtieths across and thirty-sixths down.
                GUI.Label( new Rect (Screen.width * 6 / 36, Screen.height * 57 / 60, Screen.width * 24 /36, Screen.height * 2 / 60), "¿Más Juegos? Visita:  <color=white>www.examplestudio.example</color>", footer_skin);
                #endregion

                if (menu_state == "Home" || menu_state ==""){
                    #region MAIN MENU
                    GUI.DrawTexture(new Rect(Screen.width * 19 / 60, Screen.height * 4 / 36, Screen.width * 23 / 60, Screen.height * 7 / 36), logo);
                    // The four text buttons form a two-by-two grid: columns start at 8/60 and
                    // 31/60 of the width, rows at 13/36 and 20/36 of the height.
                    if (GUI.Button(new Rect(Screen.width * 8 / 60, Screen.height * 13 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "OPCIONES")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Opciones";
                    }
                    if (GUI.Button(new Rect(Screen.width * 31 / 60, Screen.height * 13 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "CREDITOS")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Creditos";
                    }
                    // Resumes play by clearing game.pause; menu_state is emptied, matching what
                    // Escape does on closing.
                    if (GUI.Button(new Rect(Screen.width * 8 / 60, Screen.height * 20 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "VOLVER")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "";
                        game.pause = false;
                    }
                    if (GUI.Button(new Rect(Screen.width * 31 / 60, Screen.height * 20 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "SALIR")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Salir";
                    }
                    // Four icon buttons with no text, each 5/60 wide and spaced 7/60 apart on the
                    // row at 27/36; each opens an external page through Application.OpenURL and
                    // leaves the game paused.
                    if (GUI.Button(new Rect(Screen.width * 17 / 60, Screen.height * 27 / 36, Screen.width * 5 / 60, Screen.height * 5 / 36),"",facebook_btn)){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        Application.OpenURL("https://www.facebook.com/examplestudio");
                    }
                    if (GUI.Button(new Rect(Screen.width * 24 / 60, Screen.height * 27 / 36, Screen.width * 5 / 60, Screen.height * 5 / 36),"",twitter_btn)){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        Application.OpenURL("https://twitter.com/ExampleStudio");
                    }
                    if (GUI.Button(new Rect(Screen.width * 31 / 60, Screen.height * 27 / 36, Screen.width * 5 / 60, Screen.height * 5 / 36),"",google_btn)){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        Application.OpenURL("http://plus.google.com/+ExampleStudio");
                    }
                    if (GUI.Button(new Rect(Screen.width * 38 / 60, Screen.height * 27 / 36, Screen.width * 5 / 60, Screen.height * 5 / 36),"",youtube_btn)){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        Application.OpenURL("http://www.youtube.com/subscription_center?add_user=ExampleStudio");
                    }
                    #endregion
                }
                #region OPTIONS
                // On each setting row the on or mode 1 choice sits in the column at 26/60 and the
                // off or mode 2 choice at 41/60; whichever is current is drawn as a label and the
                // other as a button that switches to it.
                if (menu_state=="Opciones"){
                    GUI.Label( new Rect (Screen.width * 20 / 60, Screen.height * 5 / 36, Screen.width * 21 / 60, Screen.height * 3 / 36), "OPCIONES", title_skin);
                    GUI.Label( new Rect (Screen.width * 5 / 60, Screen.height * 10 / 36, Screen.width * 20 / 60, Screen.height * 4 / 36), "MUSICA:", opciones_text);
                    if (game.hab_music == 1){
                        GUI.Label( new Rect (Screen.width * 26 / 60, Screen.height * 10 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "ACTIVADA", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 41 / 60, Screen.height * 10 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "DESACTIVAR", opciones_btn)){
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            // The game field takes effect for the rest of the session, and the
                            // PlayerPrefs key keeps the choice across runs; Save writes it out at
                            // once rather than waiting for a normal quit.
                            game.hab_music = 0;
                            PlayerPrefs.SetInt("hab_music",0);
                            PlayerPrefs.Save();
                        }
                    }
                    else{
                        GUI.Label( new Rect (Screen.width * 41 / 60, Screen.height * 10 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "DESACTIVADA", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 26 / 60, Screen.height * 10 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "ACTIVAR", opciones_btn)){
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            game.hab_music = 1;
                            PlayerPrefs.SetInt("hab_music",1);
                            PlayerPrefs.Save();
                        }
                    }
                    GUI.Label( new Rect (Screen.width * 5 / 60, Screen.height * 15 / 36, Screen.width * 20 / 60, Screen.height * 4 / 36), "SONIDO:", opciones_text);
                    if (game.hab_sound == 1){
                        GUI.Label( new Rect (Screen.width * 26 / 60, Screen.height * 15 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "ACTIVADO", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 41 / 60, Screen.height * 15 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "DESACTIVAR", opciones_btn)){
                            // hab_sound is still 1 when this check runs, so turning sound off
                            // plays one last click; turning it on below plays none, because that
                            // check runs before hab_sound becomes 1.
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            game.hab_sound = 0;
                            PlayerPrefs.SetInt("hab_sound",0);
                            PlayerPrefs.Save();
                        }
                    }
                    else{
                        GUI.Label( new Rect (Screen.width * 41 / 60, Screen.height * 15 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "DESACTIVADO", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 26 / 60, Screen.height * 15 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "ACTIVAR", opciones_btn)){
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            game.hab_sound = 1;
                            PlayerPrefs.SetInt("hab_sound",1);
                            PlayerPrefs.Save();
                        }
                    }
                    GUI.Label( new Rect (Screen.width * 5 / 60, Screen.height * 20 / 36, Screen.width * 20 / 60, Screen.height * 4 / 36), "CAMARA:", opciones_text);
                    // Any camera_mode other than 1 falls into the else branch and is shown as mode
                    // 2.
                    if (game.camera_mode == 1){
                        GUI.Label( new Rect (Screen.width * 26 / 60, Screen.height * 20 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "MODO 1", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 41 / 60, Screen.height * 20 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "MODO 2", opciones_btn)){
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            game.camera_mode = 2;
                            PlayerPrefs.SetInt("camera_mode",2);
                            PlayerPrefs.Save();                            
                        }
                    }
                    else{
                        GUI.Label( new Rect (Screen.width * 41 / 60, Screen.height * 20 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "MODO 2", opciones_select);
                        if (GUI.Button(new Rect(Screen.width * 26 / 60, Screen.height * 20 / 36, Screen.width * 14 / 60, Screen.height * 4 / 36), "MODO 1", opciones_btn)){
                            if (game.hab_sound == 1){
                                sound_botones.Play();
                            }
                            game.camera_mode = 1;
                            PlayerPrefs.SetInt("camera_mode",1);
                            PlayerPrefs.Save();
                        }
                    }

                    // Returns to the main page while staying paused.
                    if (GUI.Button(new Rect(Screen.width * 8 / 60, Screen.height * 26 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "VOLVER")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "";
                    }
                    if (GUI.Button(new Rect(Screen.width * 31 / 60, Screen.height * 26 / 36, Screen.width * 21 / 60, Screen.height * 5 / 36), "RESET")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        // Opens a confirmation page before anything is erased.
                        menu_state = "Reset";
                    }
                }    
                #endregion
                #region RESET
                if (menu_state=="Reset"){
                    GUI.Label(new Rect(Screen.width * 20 / 60, Screen.height * 8 / 36, Screen.width * 20 / 60, Screen.height * 3 / 36), "Reset", title_skin);
                    GUI.Label(new Rect(Screen.width * 20 / 60, Screen.height * 11 / 36, Screen.width * 20 / 60, Screen.height * 5 / 36), "¿Deseas reiniciar el juego?\n<b><color=red>Se borrarán todos los datos.</color></b>", info_skin);
                    if (GUI.Button(new Rect(Screen.width * 24 / 60, Screen.height * 17 / 36, Screen.width * 12 / 60, Screen.height * 5 / 36), "Si")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        // Clears data through game.reset_game, then loads scene 0.
                        // Application.LoadLevel switches scenes at the end of the frame, so the
                        // unpause on the next line still runs; game.pause is a static member that
                        // outlives the scene load, so without it the new scene would start paused.
                        game.reset_game();
                        Application.LoadLevel(0);
                        game.pause = false;
                    }
                    if (GUI.Button(new Rect(Screen.width * 24 / 60, Screen.height * 23 / 36, Screen.width * 12 / 60, Screen.height * 5 / 36), "No")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Home";
                    }
                }     
                #endregion  
                #region CREDITS
                if (menu_state=="Creditos"){
                    // Enlarges the info text for the credits page only, e.g. 42 instead of 32 at
                    // 1280 wide; the next OnGUI call sets it back to width/40 before any other
                    // page draws.
                    info_skin.fontSize = Screen.width / 30;
                    GUI.DrawTexture(new Rect(Screen.width * 16 / 60, Screen.height * 4 / 36, Screen.width * 28 / 60, Screen.height * 8 / 36), logo);
                    GUI.Label(new Rect(Screen.width * 16 / 60, Screen.height * 12 / 36, Screen.width * 28 / 60, Screen.height * 14 / 36), "Game Designer:\n<color=white>Lucas Ferrer Soto</color>", info_skin);

                    if (GUI.Button(new Rect(Screen.width * 19 / 60, Screen.height * 27 / 36, Screen.width * 22 / 60, Screen.height * 5 / 36), "Volver")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Home";
                    }
                }
                #endregion
                #region EXIT
                // Exit prompt: Si calls Application.Quit, which closes a built player and does
                // nothing in the editor; No goes back to the main page.
                if (menu_state=="Salir"){
                    GUI.Label( new Rect (Screen.width * 20 / 60, Screen.height * 8 / 36, Screen.width * 20 / 60, Screen.height * 3 / 36), "Salir", title_skin);
                    GUI.Label( new Rect (Screen.width * 20 / 60, Screen.height * 11 / 36, Screen.width * 20 / 60, Screen.height * 5 / 36), "¿Deseas cerrar el juego?", info_skin);
                    if (GUI.Button(new Rect(Screen.width * 24 / 60, Screen.height * 17 / 36, Screen.width * 12 / 60, Screen.height * 5 / 36), "Si")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        Application.Quit();
                    }
                    if (GUI.Button(new Rect(Screen.width * 24 / 60, Screen.height * 23 / 36, Screen.width * 12 / 60, Screen.height * 5 / 36), "No")){
                        if (game.hab_sound == 1){
                            sound_botones.Play();
                        }
                        menu_state = "Home";
                    }
                }
                #endregion
            }
    }
}
