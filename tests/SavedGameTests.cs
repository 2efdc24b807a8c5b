/*
 * Saves the game to a fresh temporary PlayerPrefs file, clears memory, reloads it, and then checks
 * what reset_game_complete and reset_game each clear.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class SavedGameTests
{
	[Fact]
	public void SavedGame_ComesBackOnLoad_ResetClearsAll_ResetCompleteKeepsName()
	{
		// A unique file name keeps earlier tests' saved values out of this one.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".playerprefs.json");
		PlayerPrefs.Load(file);
		game.player_name = "ANA";
		game.global_score = 10;
		game.map_3 = 1;
		game.level_2_score = 7;
		game.hab_sound = 0;
		game.save_game();
		// Clearing memory proves that load_game reads the values back from the file.
		game.player_name = "";
		game.global_score = game.map_3 = game.level_2_score = 0;
		game.hab_sound = 1;

		PlayerPrefs.Load(file);
		game.load_game();
		Assert.Equal(1, PlayerPrefs.GetInt("quarebex"));
		Assert.Equal(("ANA", 10, 1, 7, 0), (game.player_name, game.global_score, game.map_3, game.level_2_score, game.hab_sound));

		// reset_game_complete must keep the name but put progress and settings back to defaults,
		// with sound back on at 1.
		game.reset_game_complete();
		PlayerPrefs.Load(file);
		Assert.Equal(("ANA", "ANA"), (game.player_name, PlayerPrefs.GetString("player_name")));
		Assert.Equal((0, 0, 0, 1), (game.global_score, game.map_3, PlayerPrefs.GetInt("level_2_score"), PlayerPrefs.GetInt("hab_sound")));

		// Only reset_game clears the name and sets quarebex back to 0.
		game.reset_game();
		PlayerPrefs.Load(file);
		Assert.Equal(("", "", 0), (game.player_name, PlayerPrefs.GetString("player_name"), PlayerPrefs.GetInt("quarebex")));
	}
}
