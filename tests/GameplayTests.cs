/*
 * Drives level 3 through the example host, with the score server fixture as the game's proxy. Each
 * test writes a saved game, rides from the menu to the Preplay screen of map 1, then checks the
 * game's static state (game, game_engine, player_controller), the live objects, the last frame's
 * drawn GUI and the printed events. Every command runs whole frames of simulated time, so waits
 * and holds are counted in 0.02 s frames. The game's state is static, so the tests rely on the
 * collection running them one at a time.
 */
using UnityEngine;
using Xunit;

// Level 3, gameplay: jobs 14-21, then the rules they rest on.
[Collection("game")]
public class GameplayTests
{
	// From the menu to the Preplay screen of map 1 with moto 1, then JUGAR unless told not to.
	static void Ride(Action saved = null, bool play = true)
	{
		// An empty action instead of null still counts as a saved game in Game.Start, so every
		// ride starts from a save with the name MIKI.
		Game.Start(saved ?? (() => { }));
		Game.Do("click JUGAR", "click SELECCIONAR", "click SELECCIONAR");
		if (play) Game.Do("click JUGAR");
	}

	/// <summary>
	/// Looks the player up again on each call, because a retry or a new level replaces the live
	/// scene.
	/// </summary>
	static GameObject Player() { return Game.Live<player_controller>().gameObject; }

	[Fact]
	public void Preplay_BuildsTheMap_ShowsNameAndBest_JugarStartsPlay()
	{
		Ride(() => game.level_1_score = 1234, false);
		Assert.Equal("Preplay", game.game_state);
		Assert.True(Game.Drawn("AU. PRADOS DEL ESTE") && Game.Drawn("1234"));
		Assert.True(Game.Has("game_map_1") && Game.Has("el_miki"));
		Assert.Equal("sky_map_1", RenderSettings.skybox.name);
		Game.Do("click JUGAR");
		Assert.Equal("Play", game.game_state);
		Assert.Contains("sound sound_level_theme_1", Game.printed);
	}

	[Fact]
	public void Play_SpawnsAndMovesObjects_HudShown_KeysAndTouchesSteer()
	{
		Ride(() => game.camera_mode = 2);
		// 3 seconds are 150 frames, enough for the spawners to have placed at least one arepa and
		// one car or obstacle.
		Game.Do("wait 3");
		Assert.True(game_engine.play_time >= 3);
		Assert.Contains(Engine.live, go => go.tag == "arepas");
		GameObject spawned = Engine.live.First(go => go.tag == "autos" || go.tag == "obstaculos");
		float z = spawned.transform.position.z;
		Game.Do("wait 0.5");
		// 20 units in 0.5 s is 40 units a second, 0.8 a frame over 25 frames, checked to one
		// decimal.
		Assert.Equal(z - 20, spawned.transform.position.z, 1);
		Assert.True(Game.Drawn("ui_time_bar") && Game.Drawn("ui_score"));

		Game.Do("hold a 0.5");
		// Holding a for 0.5 s ends at about -0.75, and with camera_mode 2 the camera follows the
		// player to within 0.05.
		Assert.InRange(Player().transform.position.x, -0.8f, -0.7f);
		Assert.InRange(Camera.main.transform.position.x - Player().transform.position.x, 0f, 0.05f);
		Game.Do("hold s 1");
		Assert.InRange(Player().transform.position.x, 0.7f, 0.8f);
		// A touch at x 100 is on the left of the 1200-wide screen and steers left; at x 1000 it
		// steers right.
		Game.Do("touch 100 100 1");
		Assert.True(Player().transform.position.x < 0);
		Game.Do("touch 1000 100 1");
		Assert.True(Player().transform.position.x > 0);

		// Each of these lacks a number or has a bad one, so it falls through to the usage line and
		// returns true, leaving play untouched.
		Assert.True(Host.Run("hold s") && Host.Run("touch 1000 x 1") && Host.Run("wait"));
		Assert.Equal("Play", game.game_state);
	}

	[Fact]
	public void Contacts_MirrorArepaScrapingAndCrash()
	{
		Ride();
		Game.Do("hit retroauto");
		// One mirror hit gives 100 points and one mirror.
		Assert.Equal((100, 1), (game.level_score, game_engine.retrovisores));
		Assert.True(Game.Has("effect"));
		Assert.Contains("sound sound_reventar", Game.printed);

		Game.Do("hit arepas");
		// From 100 to between 201 and 249, so one arepa adds 101 to 149 points.
		Assert.InRange(game.level_score, 201, 249);
		Assert.Equal(1, game_engine.arepas);

		// The right move first puts the player beside the joint; while hooked, one second adds
		// exactly 50, and after leaving it adds nothing.
		Game.Do("hold s 0.1", "hit leftjoint");
		Assert.True(player_controller.enganchado);
		int score = game.level_score;
		Game.Do("wait 1");
		Assert.Equal(score + 50, game.level_score);
		Game.Do("leave leftjoint");
		score = game.level_score;
		Game.Do("wait 1");
		Assert.Equal(score, game.level_score);

		Game.Do("hit autos");
		Assert.Equal("Lose", game.game_state);
	}

	[Fact]
	public void Combo_ThreeMirrorsInQuickSuccession()
	{
		Ride();
		Game.Do("hit retroauto", "hit retroauto", "hit retroauto");
		Assert.True(Game.Has("combo"));
		Assert.True(Game.Drawn("combo_gui"));
		Assert.Contains(Game.printed, l => l.StartsWith("sound sound_mofa_"));
		Assert.Contains("sound combo_sound", Game.printed);
		Game.Do("wait 0.1");
		Assert.True(new[] { "bonus1", "bonus2" }.Any(Game.Live<player_controller>().elmiki.animation.IsPlaying));
	}

	[Fact]
	public void Win_ResultsContinueUnlockStatistics_AllSaved()
	{
		// A best of 50 is beaten by the ride's score, so the screen shows a new record, yet
		// level_1_score keeps 50 until CONTINUAR stores it.
		Ride(() => { game.level_1_score = 50; game.partidas = 1; });
		Game.Do("hit retroauto", "hit arepas", "wait 60");
		Assert.Equal("Win", game.game_state);
		Assert.True(Game.Drawn("NUEVO RECORD"));
		Assert.Equal((2, 1, 1, 50), (game.partidas, game.global_retrovisores, game.global_arepas, game.level_1_score));

		Game.Do("click CONTINUAR");
		Assert.Equal(game.level_score, game.level_1_score);
		Assert.True(Game.Drawn("NIVEL 2: <color=yellow>DESBLOQUEADO"));
		Game.Do("click CONTINUAR");
		Assert.Equal("Estadisticas", game.game_state);
		Assert.True(Game.Drawn("Partidas Jugadas:  <color=white>2") && Game.Drawn("Desbloqueables:  <color=white>1/6"));
		Assert.Equal(game.level_1_score, game.global_score);
		Game.Do("click VOLVER");
		Assert.Equal(0, Engine.loadedLevel);

		// Restart reads the preferences file back as a new start would, so these values show what
		// was saved to disk.
		Game.Restart();
		Assert.Equal((1, 2, game.level_1_score), (PlayerPrefs.GetInt("map_2"), PlayerPrefs.GetInt("partidas"), PlayerPrefs.GetInt("global_score")));
	}

	[Fact]
	public void Lose_CrashScreen_RetryStartsNewRide_VolverGoesToMenu()
	{
		Ride();
		Game.Do("hit obstaculos");
		Assert.Equal("Lose", game.game_state);
		Assert.True(Game.Drawn("REINTENTAR"));
		Assert.Contains("sound sound_choque", Game.printed);
		// REINTENTAR goes back to Preplay, so JUGAR is needed again before play resumes with a
		// score of 0.
		Game.Do("click REINTENTAR", "click JUGAR");
		Assert.Equal(("Play", true, 0), (game.game_state, player_controller.alive, game.level_score));
		Assert.True(Game.Has("el_miki"));
		Game.Do("hit autos", "click VOLVER");
		Assert.Equal(0, Engine.loadedLevel);
	}

	[Fact]
	public void Pause_StopsPlay_VolverResumes_CreditsAndExit()
	{
		Ride();
		Game.Do("key escape");
		Assert.True(game.pause);
		// While paused, neither the play clock nor the map may move across 3 seconds of frames.
		int time = game_engine.play_time;
		float z = Engine.live.First(go => go.name == "game_map_1").transform.position.z;
		Game.Do("wait 3");
		Assert.Equal(time, game_engine.play_time);
		Assert.Equal(z, Engine.live.First(go => go.name == "game_map_1").transform.position.z);

		Game.Do("click CREDITOS");
		Assert.True(Game.Drawn("Lucas Ferrer Soto"));
		// Volver leaves the credits, VOLVER leaves the pause menu, and the 2 s wait then lets play
		// time advance again.
		Game.Do("click Volver", "click VOLVER", "wait 2");
		Assert.False(game.pause);
		Assert.True(game_engine.play_time > time);
		Game.Do("key escape", "click SALIR", "click Si");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsExplosionAndCombo_RemoveThemselves()
	{
		Ride();
		Game.Do("hit retroauto", "hit retroauto", "hit retroauto");
		Assert.True(Game.Has("admob_hide") && Game.Has("effect") && Game.Has("combo"));
		// The explosion is gone within 0.2 s, the combo within 2.2 s and the hide-ad timer within
		// 3.2 s; after the crash the show-ad timer ends within 3.1 s.
		Game.Do("wait 0.2");
		Assert.False(Game.Has("effect"));
		Game.Do("wait 2");
		Assert.False(Game.Has("combo"));
		Game.Do("wait 1");
		Assert.False(Game.Has("admob_hide"));
		Game.Do("hit autos");
		Assert.True(Game.Has("admob_show"));
		Game.Do("wait 3.1");
		Assert.False(Game.Has("admob_show"));
	}
}
