/*
 * Builds a season report from a team file and game files named on the command line. It collects
 * the games into a Season, writes that season to a file and reopens it, then prints
 * team-against-opponent totals and a per-player table, and saves a PNG shot chart. Arguments after
 * the team file are game files, unless they are -o or -png, each of which takes the next argument
 * as an output path. Everything printed comes from the reopened Season, so the report shows what
 * the saved file holds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Swoosh;

namespace SeasonReport
{
	/// <summary>
	/// A season report from files that the handheld program saved: a .team file and its .game
	/// files. Usage: SeasonReport NAME TEAMFILE GAMEFILE... [-o season.xml] [-png chart.png]
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			// A name, a team file and at least one more argument are needed; with fewer, usage
			// goes to standard error and exit code 2 is returned.
			if (args.Length < 3)
			{
				Console.Error.WriteLine("Usage: SeasonReport NAME TEAMFILE GAMEFILE... [-o SEASONFILE] [-png CHARTFILE]");
				return 2;
			}
			// Outputs default to the season name with .season and .png, so a season named Hawks
			// writes Hawks.season and Hawks.png unless a flag overrides them.
			string seasonFile = args[0] + ".season";
			string chartFile = args[0] + ".png";

			Season season = new Season();
			season.Name = args[0];
			season.Team.Open(args[1]);
			for (int i = 2; i < args.Length; i++)
			{
				// The ++i consumes the path so the loop does not open it as a game, which lets a
				// flag sit anywhere among the game files.
				if (args[i] == "-o" && i + 1 < args.Length) { seasonFile = args[++i]; continue; }
				if (args[i] == "-png" && i + 1 < args.Length) { chartFile = args[++i]; continue; }
				Game game = new Game();
				game.Open(args[i]);
				season.Games.Add(game);
			}

			// The season is kept in one file and read back from it.
			season.Save(seasonFile);
			// A fresh Season drops the in-memory games, so every total below is read back from the
			// file.
			season = new Season();
			season.Open(seasonFile);

			Console.WriteLine("Season {0}: {1}, {2} games", season.Name, season.Team.Name, season.TotalGames);
			Console.WriteLine("{0,-14}{1,12}{2,12}", "", season.Team.Name, "Opponents");
			Row("Points", season.TotalPoints, season.TotalPointsOpponents);
			Row("Points a game", season.TotalAveragePoints.ToString("0.0"), season.TotalAveragePointsOpponents.ToString("0.0"));
			Row("Field goals", Shots(season.TotalFieldGoalsMade, season.TotalFieldGoalsAttempted, season.TotalFieldGoalsPercent),
				Shots(season.TotalFieldGoalsMadeOpponents, season.TotalFieldGoalsAttemptedOpponents, season.TotalFieldGoalsPercentOpponents));
			Row("Threes", Shots(season.TotalThreesMade, season.TotalThreesAttempted, season.TotalThreesPercent),
				Shots(season.TotalThreesMadeOpponents, season.TotalThreesAttemptedOpponents, season.TotalThreesPercentOpponents));
			Row("Twos", Shots(season.TotalTwosMade, season.TotalTwosAttempted, season.TotalTwosPercent),
				Shots(season.TotalTwosMadeOpponents, season.TotalTwosAttemptedOpponents, season.TotalTwosPercentOpponents));
			Row("Free throws", Shots(season.TotalFreeThrowsMade, season.TotalFreeThrowsAttempted, season.TotalFreeThrowsPercent),
				Shots(season.TotalFreeThrowsMadeOpponents, season.TotalFreeThrowsAttemptedOpponents, season.TotalFreeThrowsPercentOpponents));
			Row("Rebounds", season.TotalRebounds, season.TotalReboundsOpponents);
			Row("Assists", season.TotalAssists, season.TotalAssistsOpponents);
			Row("Steals", season.TotalSteals, season.TotalStealsOpponents);
			Row("Turnovers", season.TotalTurnovers, season.TotalTurnoversOpponents);
			Row("Blocks", season.TotalBlocks, season.TotalBlocksOpponents);
			Row("Fouls", season.TotalFouls, season.TotalFoulsOpponents);

			Console.WriteLine();
			Console.WriteLine("{0,-20}{1,6}{2,8}{3,8}{4,10}{5,9}", "Player", "Games", "Points", "A game", "Rebounds", "Minutes");
			foreach (Player p in season.Team.PlayerRoster)
				Console.WriteLine("{0,-20}{1,6}{2,8}{3,8:0.0}{4,10}{5,9}", p.DisplayName, season.GetPlayerTotalGames(p),
					season.GetPlayerTotalPoints(p), season.GetPlayerTotalAveragePoints(p), season.GetPlayerTotalRebounds(p),
					season.GetPlayerTotalPlayingTime(p));

			// The season team's shots, from each game's copy of the team, on one chart.
			using (Court court = new Court(0, 0))
			{
				court.Size = new Size(500, 420);
				foreach (Game game in season.Games)
				{
					// Each game holds its own copies of both teams; matching on ID finds ours
					// whether it played at home or away.
					Team team = game.HomeTeam.ID == season.Team.ID ? game.HomeTeam : game.VisitingTeam;
					foreach (Player p in team.PlayerRoster)
						court.DrawShots(p.Shots, Court.DrawOptions.AddShots);
				}
				using (Bitmap chart = court.CourtImage())
					chart.Save(chartFile, ImageFormat.Png);
			}
			Console.WriteLine();
			Console.WriteLine("Season saved to {0}, shot chart to {1}", seasonFile, chartFile);
			return 0;
		}

		/// <summary>
		/// percent is a fraction, so 2 made of 3 with percent 0.6667 prints 2-3-67; the "0" format
		/// rounds to a whole number.
		/// </summary>
		private static string Shots(int made, int attempted, decimal percent)
		{
			return made + "-" + attempted + "-" + (percent * 100).ToString("0");
		}

		/// <summary>
		/// Pads the label to 14 characters, left-aligned, and each value to 12, right-aligned, so
		/// the rows line up under the header printed in Main.
		/// </summary>
		private static void Row(string name, object ours, object theirs)
		{
			Console.WriteLine("{0,-14}{1,12}{2,12}", name, ours, theirs);
		}
	}
}
