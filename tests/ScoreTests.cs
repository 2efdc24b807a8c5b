/*
 * Runs the menu, highscore and record screens against the server modes that Game.Offline,
 * Game.Hanging and Game.Failing pass to Game.Start, or against the default when none is given.
 * Assertions read the drawn text, the unlock state and the "load" lines in Game.printed. A
 * Stopwatch wraps each hanging-server case to show that the game still returns within five seconds
 * and does not block on the request.
 */
using System.Diagnostics;
using System.Net;
using UnityEngine;
using Xunit;

// The score server's jobs: the secret level (5), highscores (10-12) and the record (13).
[Collection("game")]
public class ScoreTests
{
	[Fact]
	public void SecretLevel_35PressesUnlockMap5_OnlyWhenConnected()
	{
		Game.Start(() => { }, Game.Offline());
		// With no connection, 35 clicks on the secret button unlock nothing and stay on Principal.
		for (int i = 0; i < 35; i++) Game.Do("click secret_button");
		Assert.Equal(("Principal", 0), (main_menu.menu_state, game.map_5));

		Stopwatch watch = Stopwatch.StartNew();
		// A hanging server must not delay Start or the menu drawing beyond the 5 s bound.
		Game.Start(() => { }, Game.Hanging());
		Game.Do("wait 0.1");
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 5);
		Assert.True(Game.Drawn("PUNTAJES"));

		Game.Start(() => { });
		Game.Do("wait 2");
		// 34 clicks are not enough; the 35th click opens Unlock and sets map_5.
		for (int i = 0; i < 34; i++) Game.Do("click secret_button");
		Assert.Equal("Principal", main_menu.menu_state);
		Game.Do("click secret_button");
		Assert.Equal(("Unlock", 1), (main_menu.menu_state, game.map_5));
		// CONTINUAR returns to Principal with map_5 saved to PlayerPrefs.
		Game.Do("click CONTINUAR");
		Assert.Equal(("Principal", 1), (main_menu.menu_state, PlayerPrefs.GetInt("map_5")));
	}

	[Fact]
	public void Highscores_ListsTheTenBest_WithTheRightMessage()
	{
		Game.Start(() => game.global_score = 0);
		Game.Do("click PUNTAJES", "wait 2");
		Assert.Contains("load 1", Game.printed);
		Assert.True(Game.Drawn("PUNTUACIONES"));
		Assert.True(Game.Drawn("1.-   ") && Game.Drawn("10.- "));
		// A global score of 0 shows the message to complete every level, while a level_4_score of
		// 1 shows "Supera tu puntaje" without ENVIAR!.
		Assert.True(Game.Drawn("Debes completar todos"));

		Game.Start(() => game.level_4_score = 1);
		Game.Do("click PUNTAJES", "wait 2");
		Assert.True(Game.Drawn("Supera tu puntaje"));
		Assert.False(Game.Drawn("ENVIAR!"));
		Game.Do("click Volver");
		// Volver returns to level 0.
		Assert.Equal(0, Engine.loadedLevel);
	}

	[Fact]
	public void Highscores_NoConnectionThenRetry_AndServerError()
	{
		Game.Start(() => { }, Game.Offline());
		Game.Do("click PUNTAJES", "wait 2");
		Assert.True(Game.Drawn("Sin Conexion"));
		Game.Do("click Reintentar", "wait 2");
		Assert.True(Game.Drawn("Sin Conexion"));
		// Pointing the default proxy at ScoreServer.Url lets the second retry reach the server.
		WebRequest.DefaultWebProxy = new WebProxy(ScoreServer.Url);
		Game.Do("click Reintentar", "wait 2");
		Assert.True(Game.Drawn("PUNTUACIONES"));

		// A failing server shows the error text and no table.
		Game.Start(() => { }, Game.Failing());
		Game.Do("click PUNTAJES", "wait 2");
		Assert.True(Game.Drawn("UPS.. ERROR"));
		Assert.False(Game.Drawn("PUNTUACIONES"));
		Game.Do("click Volver");
		Assert.Equal(0, Engine.loadedLevel);

		Stopwatch watch = Stopwatch.StartNew();
		Game.Start(() => { }, Game.Hanging());
		Game.Do("click PUNTAJES", "wait 0.1");
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 5);
		// Even with a hanging server, PUNTAJES still loads level 1 within the time bound.
		Assert.Equal(1, Engine.loadedLevel);
	}

	[Fact]
	public void NewRecord_EnviarSendsNameAndScore_TableShowsIt()
	{
		Game.Start(() => { game.player_name = "ENVIADOR"; game.level_4_score = 1; game.global_score = 987654; });
		Game.Do("click PUNTAJES", "wait 2", "click ENVIAR!", "wait 4");
		// Skip(1) drops the first load line; ENVIAR! is expected to load level 2 and then return
		// to level 1.
		Assert.Equal(new[] { "load 1", "load 2", "load 1" }, Game.printed.Where(l => l.StartsWith("load ")).Skip(1));
		Assert.True(Game.Drawn("1.-   ENVIADOR</color></b> : 987654"));
		Assert.False(Game.Drawn("ENVIAR!"));
	}

	[Fact]
	public void Record_NotBeatingTheTableOrNoServer_GoesBackToMenu()
	{
		// A null proxy runs against the default server, and in all three cases a score of 0 on
		// level 2 goes back to level 0.
		foreach (string proxy in new[] { null, Game.Offline(), Game.Failing() })
		{
			Game.Start(() => game.global_score = 0, proxy);
			Application.LoadLevel(2);
			Game.Do("wait 2");
			Assert.Equal(new[] { "load 2", "load 0" }, Game.printed.Where(l => l.StartsWith("load ")).Skip(1));
		}

		Stopwatch watch = Stopwatch.StartNew();
		// With a hanging server, level 2 stays loaded and the call returns within the bound.
		Game.Start(() => { }, Game.Hanging());
		Application.LoadLevel(2);
		Game.Do("wait 0.1");
		Assert.InRange(watch.Elapsed.TotalSeconds, 0, 5);
		Assert.Equal(2, Engine.loadedLevel);
	}
}
