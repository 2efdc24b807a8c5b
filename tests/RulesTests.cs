/*
 * Checks the gameplay rules behind scoring, combos, the clock, best scores and unlocks by starting
 * a ride and then sending hit, leave, hold, wait and key commands. Ride seeds the saved game and
 * drives the menu up to play; each test then reads the static counters on game, game_engine and
 * player_controller.
 */
using UnityEngine;
using Xunit;

// The rules that the gameplay jobs rest on.
[Collection("game")]
public class RulesTests
{
	/// <summary>
	/// Ride runs the extra commands on the moto screen and then clicks SELECCIONAR twice and JUGAR,
	/// so any commands that leave the moto screen must return to it first.
	/// </summary>
	static void Ride(Action saved, params string[] menu)
	{
		Game.Start(saved);
		Game.Do("click JUGAR");
		Game.Do(menu);
		Game.Do("click SELECCIONAR", "click SELECCIONAR", "click JUGAR");
	}

	[Fact]
	public void Scraping_AddsTheMotosDamageOnlyWhileSteeringIntoTheJoint_AndACarBodyThenIsSafe()
	{
		Ride(() => game.moto_3 = 1, "click moto_3_btn");
		// A hit alone does not attach the moto; the rider attaches only after steering with a held
		// first.
		Game.Do("hit rightjoint");
		Assert.False(player_controller.enganchado);
		Game.Do("leave rightjoint", "hold a 0.1", "hit rightjoint");
		Assert.True(player_controller.enganchado);
		int score = game.level_score;
		Game.Do("wait 1");
		// Moto 3 is expected to add 200 points for each second spent scraping.
		Assert.Equal(score + 200, game.level_score);
		// While attached, hitting a car must neither kill the rider nor end the run.
		Game.Do("hit autos");
		Assert.True(player_controller.alive);
		Assert.Equal("Play", game.game_state);
	}

	[Fact]
	public void Combo_NotWhenTheMirrorsFallInDifferentWindows()
	{
		Ride(() => { });
		// The first mirror falls 6.5 s before the other two, and the test expects no combo while
		// all three still count.
		Game.Do("hit retroauto", "wait 6.5", "hit retroauto", "hit retroauto");
		Assert.False(Game.Has("combo"));
		Assert.Equal(3, game_engine.retrovisores);
	}

	[Fact]
	public void Clock_StopsWhilePausedOrScraping_WinsAt60Seconds()
	{
		Ride(() => { });
		// The 5 s spent paused and the 5 s spent scraping must not count, so only about one to two
		// seconds of the holds and hits remain.
		Game.Do("key escape", "wait 5", "key escape", "hold s 0.1", "hit leftjoint", "wait 5", "leave leftjoint");
		Assert.InRange(game_engine.play_time, 1, 2);
		// 55 more seconds keeps the run in Play; 5 more crosses 60 and wins.
		Game.Do("wait 55");
		Assert.Equal("Play", game.game_state);
		Game.Do("wait 5");
		Assert.Equal("Win", game.game_state);
	}

	[Fact]
	public void BestScore_KeptWhenNotBeaten_OnlyTheChosenMapsBestChanges()
	{
		// Map 2 is chosen on the map screen and back_button returns to the moto screen, so Ride's
		// clicks still start the game.
		Ride(() => { game.map_2 = 1; game.level_1_score = 100; game.level_2_score = 100000; }, "click SELECCIONAR", "click map_2_btn", "click back_button");
		Game.Do("hit retroauto", "hit retroauto", "wait 60");
		Assert.Equal("Win", game.game_state);
		Assert.False(Game.Drawn("NUEVO RECORD"));
		Game.Do("click CONTINUAR");
		// Level 1's best stays at 100, and 100100 is the sum of the two map bests.
		Assert.Equal((100, 100000, 100100), (game.level_1_score, game.level_2_score, game.global_score));
	}

	[Theory]
	[InlineData(8, 0, "Estadisticas")]
	[InlineData(9, 0, "Unlock_Map_3")]
	[InlineData(19, 0, "Unlock_Map_4")]
	[InlineData(0, 79, "Unlock_Moto_2")]
	[InlineData(0, 119, "Unlock_Moto_3")]
	public void Unlocks_ComeAtTheirThresholds(int partidas, int arepas, string screen)
	{
		// Each row sits one game or arepa below a threshold, and the earlier unlock is pre-set, so
		// the row's own unlock screen is the one shown.
		Ride(() =>
		{
			game.map_2 = 1;
			game.map_3 = partidas >= 19 ? 1 : 0;
			game.moto_2 = arepas >= 119 ? 1 : 0;
			game.partidas = partidas;
			game.global_arepas = arepas;
		});
		Game.Do("hit arepas", "wait 60", "click CONTINUAR");
		Assert.Equal(screen, game.game_state);
	}
}
