// Stand-in for the game's PHP score server (android_highscores.php, android_evaluate.php, android_summit.php), which
// can't be had here. Start it with --urls http://127.0.0.1:PORT and point the game at it with
// http_proxy=http://127.0.0.1:PORT: the game's plain http URLs then reach it, whatever their host.
// The table of the ten best lives in memory and starts with ten entries of score 0.
const string php = "/juegos/MotoTaxiDestroyer/php/";
List<(string name, int score)> table = Enumerable.Repeat(("", 0), 10).ToList();

WebApplication app = WebApplication.Create(args);
app.Run(async context =>
{
	string path = context.Request.Path.Value;
	string answer = "";
	lock (table)
	{
		if (path == php + "android_highscores.php")
		{
			// ",NAME1,SCORE1,...,NAME10,SCORE10": the ten best, best first.
			answer = string.Concat(table.Select(e => "," + e.name + "," + e.score));
		}
		else if (path == php + "android_evaluate.php" || path == php + "android_summit.php")
		{
			if (!int.TryParse(context.Request.Query["score"], out int score))
			{
				context.Response.StatusCode = 400;
				return;
			}
			if (path.EndsWith("evaluate.php"))
			{
				answer = score > table[9].score ? "1" : "0";
			}
			else
			{
				table.Add((context.Request.Query["name"].ToString(), score));
				List<(string name, int score)> best = table.OrderByDescending(e => e.score).Take(10).ToList();
				table.Clear();
				table.AddRange(best);
			}
		}
	}
	// Any other path answers 200: the game's connection check.
	await context.Response.WriteAsync(answer);
});
app.Run();
