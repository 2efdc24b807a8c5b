/*
 * Drives the main menu through Game.Start, Game.Do and Game.Restart, then checks the static state
 * on main_menu and game, PlayerPrefs, the camera and what Game.printed and Game.Drawn report. Each
 * test seeds saved values through the Start callback and then issues click, type, key and wait
 * commands in order. Later assertions depend on the menu state the earlier commands left behind.
 * The shared "game" collection keeps xUnit from running these tests in parallel with the other
 * classes that touch the same statics.
 */
using UnityEngine;
using Xunit;

// Level 0, the main menu: jobs 1-4 and 6-9.
[Collection("game")]
public class MenuTests
{
	[Fact]
	public void FirstStart_AsksName_RefusesEmpty_SavesUpperCaseName()
	{
		Game.Start();
		Assert.Equal("Welcome", main_menu.menu_state);
		// Clicking GUARDAR before anything is typed must leave the menu on Welcome.
		Game.Do("click GUARDAR");
		Assert.Equal("Welcome", main_menu.menu_state);

		// The expected name is upper-cased and keeps only the first two words, so "miki lopez de
		// caracas" becomes MIKI LOPEZ.
		Game.Do("type miki lopez de caracas", "click GUARDAR");
		Assert.Equal("Principal", main_menu.menu_state);
		Assert.Equal("MIKI LOPEZ", game.player_name);
		Assert.Equal("MIKI LOPEZ", PlayerPrefs.GetString("player_name"));
		// After the first save, the quarebex key is expected to read 1.
		Assert.Equal(1, PlayerPrefs.GetInt("quarebex"));
	}

	[Fact]
	public void ReturningStart_LoadsTheSavedGame()
	{
		Game.Start(() => { game.global_score = 500; game.moto_2 = 1; game.level_1_score = 300; game.hab_music = 0; });
		// Clearing the in-memory values after Start saved them means the Restart assertions can
		// only pass if the values are read back from PlayerPrefs.
		game.player_name = "";
		game.global_score = game.moto_2 = game.level_1_score = 0;
		game.hab_music = 1;

		Game.Restart();
		Assert.Equal("Principal", main_menu.menu_state);
		Assert.Equal(("MIKI", 500, 1, 300, 0), (game.player_name, game.global_score, game.moto_2, game.level_1_score, game.hab_music));
	}

	[Fact]
	public void MotoChoice_SelectsUnlockedMotos_ShowsLockAndStats()
	{
		Game.Start(() => game.moto_3 = 1);
		Game.Do("click JUGAR");
		Assert.Equal("Moto", main_menu.menu_state);
		// The moto screen is expected at camera x 20 and the map screen at x 40.
		Assert.Equal(20, Camera.main.transform.position.x);
		Assert.True(Game.Drawn("lock_moto"));
		Assert.True(Game.Drawn("LA TEMBLADORA"));

		// A locked moto has no button, and the helper reports that by printing "no button" with
		// the button's name.
		Game.Do("click moto_2_btn");
		Assert.Contains("no button moto_2_btn", Game.printed);
		Game.Do("click moto_3_btn");
		Assert.Equal(3, game.moto_selected);
		Assert.True(Game.Drawn("EL MODELAZO"));
		main_menu menu = Game.Live<main_menu>();
		// The chosen moto's view is expected at y 1.2, while an unchosen one sits at y 100.
		Assert.Equal((100f, 1.2f), (menu.view_moto_1.transform.position.y, menu.view_moto_3.transform.position.y));
	}

	[Fact]
	public void MapChoice_SelectsUnlockedMap_StepsBack_LoadsGameplayWithThatMap()
	{
		Game.Start(() => game.map_2 = 1);
		Game.Do("click JUGAR", "click SELECCIONAR");
		Assert.Equal("Mapa", main_menu.menu_state);
		Assert.Equal(40, Camera.main.transform.position.x);
		// Maps 3 and 5 are locked, so only the map_2 click takes effect.
		Game.Do("click map_3_btn", "click map_5_btn", "click map_2_btn");
		Assert.Equal(new[] { "no button map_3_btn", "no button map_5_btn" }, Game.printed.Where(l => l.StartsWith("no button")));
		Assert.Equal(2, game.map_selected);
		Assert.True(Game.Drawn("AU. FRANCISCO FAJARDO"));

		Game.Do("click back_button");
		Assert.Equal("Moto", main_menu.menu_state);
		Game.Do("click back_button", "click JUGAR", "click SELECCIONAR");
		// Unlocking map_5 in memory while already on the map screen lets its next click work, so
		// the lock is checked at click time.
		game.map_5 = 1;
		Game.Do("click map_5_btn");
		Assert.True(Game.Drawn("PUENTE RAFAEL URDANETA"));
		// With map 2 selected, SELECCIONAR loads level 3, and that level opens in Preplay showing
		// the map's name.
		Game.Do("click map_2_btn", "click SELECCIONAR");
		Assert.Equal("Loading", main_menu.menu_state);
		Assert.Contains("load 3", Game.printed);
		Assert.Equal("Preplay", game.game_state);
		Assert.True(Game.Drawn("NIVEL: <color=white>AU. FRANCISCO FAJARDO"));
	}

	[Fact]
	public void Options_TogglesAreSavedAndSilence_StillSetOnNextStart()
	{
		Game.Start(() => { });
		main_menu menu = Game.Live<main_menu>();
		Assert.True(menu.menu_theme.isPlaying);
		// OPCIONES is reached through options_button; the first DESACTIVAR turns the music off and
		// stops the theme.
		Game.Do("click options_button", "click OPCIONES", "click DESACTIVAR");
		Assert.Equal(0, game.hab_music);
		Assert.False(menu.menu_theme.isPlaying);
		Assert.True(Game.Drawn("DESACTIVADA"));
		// Here the second DESACTIVAR turns sound off, and MODO 2 sets camera mode 2.
		Game.Do("click DESACTIVAR", "click MODO 2");
		Assert.Equal((0, 2), (game.hab_sound, game.camera_mode));
		// Clearing the log makes the check below cover only the VOLVER click, which must not play
		// a button sound while sound is off.
		Game.printed.Clear();
		Game.Do("click VOLVER");
		Assert.DoesNotContain("sound sound_botones", Game.printed);

		// Overwriting the in-memory values proves that Restart restores the saved options.
		game.hab_music = game.hab_sound = game.camera_mode = 1;
		Game.Restart();
		Assert.Equal((0, 0, 2), (game.hab_music, game.hab_sound, game.camera_mode));
	}

	[Fact]
	public void Reset_ClearsTheSavedGame_ReloadsOnWelcome()
	{
		Game.Start(() => game.map_3 = 1);
		// RESET only takes effect after Si confirms it, and it is expected to reload level 0.
		Game.Do("click options_button", "click OPCIONES", "click RESET", "click Si");
		Assert.Contains("load 0", Game.printed);
		Assert.Equal("Welcome", main_menu.menu_state);
		Assert.Equal(("", 0, false), (game.player_name, game.map_3, game.pause));
		Assert.Equal(0, PlayerPrefs.GetInt("quarebex"));
	}

	[Fact]
	public void PauseMenu_CreditsLinksCloseAndExit()
	{
		Game.Start(() => { });
		// Escape opens the pause menu.
		Game.Do("key escape", "click CREDITOS");
		Assert.True(Game.Drawn("Lucas Ferrer Soto"));
		Game.Do("click Volver", "click facebook_btn", "click twitter_btn", "click google_btn", "click youtube_btn");
		Assert.Equal(4, Game.printed.Count(l => l.StartsWith("open http")));
		Assert.Contains("open https://www.facebook.com/examplestudio", Game.printed);

		Game.Do("click VOLVER");
		Assert.False(game.pause);
		// Two escapes open and then close the pause menu, leaving pause false.
		Game.Do("key escape", "key escape");
		Assert.False(game.pause);
		// SALIR confirmed with Si sets Engine.quit and prints "quit".
		Game.Do("key escape", "click SALIR", "click Si");
		Assert.True(Engine.quit);
		Assert.Contains("quit", Game.printed);
	}

	[Fact]
	public void Miki_TalksAfter20Seconds_ThenStands()
	{
		Game.Start(() => { });
		main_menu_miki miki = Game.Live<main_menu_miki>();
		// The waits total 18.5 s and then 19.5 s, so the talking is expected to begin between
		// those two points.
		Game.Do("wait 18.5");
		Assert.False(miki.hablando);
		Game.Do("wait 1");
		Assert.True(miki.hablando);
		Assert.True(miki.animation.IsPlaying("hablando"));
		Assert.Contains("sound listo_el_mio", Game.printed);
		// Two seconds later the standing animation is expected again.
		Game.Do("wait 2");
		Assert.True(miki.animation.IsPlaying("parado"));
	}
}
