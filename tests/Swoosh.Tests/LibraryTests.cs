/*
 * Exercises the Swoosh model classes directly, without forms: a game's save-and-open round trip, a
 * player's running totals, season totals over home and away games, and minutes from substitutions.
 * It also covers per-period shot lists, court drawing and the five-on-court limit. Small builders
 * at the top make shots and timed stats so each test can list its data inline. Each test builds
 * its own objects and files, so none depends on another's state.
 */
using System;
using System.Collections;
using System.Drawing;
using Xunit;

namespace Swoosh.Tests
{
	/// <summary>The library's own jobs, for its other callers.</summary>
	public class LibraryTests
	{
		/// <summary>
		/// Every shot sits at the same point, X 0.25 and Y 0.5, so the round trip can check
		/// coordinates against fixed values.
		/// </summary>
		private static Shot NewShot(bool made, int value, int period)
		{
			Shot s = new Shot();
			s.Made = made;
			s.Value = value;
			s.Period = period;
			s.X = 0.25f;
			s.Y = 0.5f;
			return s;
		}

		/// <summary>
		/// Returns the same object it was given, typed as T, so a stat can be built and timed
		/// inside an array literal.
		/// </summary>
		private static T Stat<T>(T stat, int period, int time) where T : Stat
		{
			stat.Period = period;
			stat.Time = time;
			return stat;
		}

		/// <summary>
		/// OutOfGame false marks an entry and true marks an exit, which the minutes test relies on.
		/// </summary>
		private static Substitution Sub(bool outOfGame, int period, int time)
		{
			Substitution s = Stat(new Substitution(), period, time);
			s.OutOfGame = outOfGame;
			return s;
		}

		[Fact]
		public void AGameSavedAndOpenedKeepsTeamsPlayersAndEveryStat()
		{
			Game game = new Game();
			game.NumberOfPeriods = 4;
			game.PeriodLength = 480;
			game.OverTimePeriodLength = 240;
			game.CurrentTime = 100;
			game.HomeTeam = UI.NewTeam("Home", 2);
			game.VisitingTeam = UI.NewTeam("Away", 1);
			game.HomeTeam.HomeColor = Color.Red;
			Player p = (Player)game.HomeTeam.PlayerRoster[1];
			p.CurrentCourtPosition = Player.CourtPosition.OnCourt;
			p.Shots.AddRange(new[] { NewShot(true, 3, 2), NewShot(false, 2, 1) });
			FreeThrow ft = Stat(new FreeThrow(), 1, 50);
			ft.Made = true;
			p.FreeThrows.AddRange(new[] { ft });
			Rebound reb = Stat(new Rebound(), 1, 40);
			reb.Offensive = true;
			p.Rebounds.AddRange(new[] { reb, Stat(new Rebound(), 1, 30) });
			p.Assists.AddRange(new[] { Stat(new Assist(), 1, 20) });
			p.Turnovers.AddRange(new[] { Stat(new Turnover(), 1, 20) });
			p.Fouls.AddRange(new[] { Stat(new Foul(), 1, 20) });
			p.Steals.AddRange(new[] { Stat(new Steal(), 1, 20) });
			p.Blocks.AddRange(new[] { Stat(new Block(), 3, 7) });
			p.Substitutions.AddRange(new[] { Sub(false, 1, 480) });
			string file = UI.NewFile(".game");
			game.Save(file);

			Game opened = new Game();
			opened.Open(file);
			// CurrentPeriod is never set in this test, so the 1 expected is the value the game had
			// from construction, which must survive the file.
			Assert.Equal(new[] { 4, 480, 240, 1, 100 }, new[] { opened.NumberOfPeriods, opened.PeriodLength,
				opened.OverTimePeriodLength, opened.CurrentPeriod, opened.CurrentTime });
			Assert.Equal(game.StartDateTime, opened.StartDateTime);
			Assert.Equal(game.HomeTeam.ID, opened.HomeTeam.ID);
			Assert.Equal(Color.Red.ToArgb(), opened.HomeTeam.HomeColor.ToArgb());
			Assert.Equal("Away", opened.VisitingTeam.Name);
			Player q = (Player)opened.HomeTeam.PlayerRoster[1];
			Assert.Equal(p, q);
			Assert.Equal(Player.CourtPosition.OnCourt, q.CurrentCourtPosition);
			// TotalPoints 4 is the made three plus the made free throw; the missed two adds only
			// to TwosAttempted, and two rebounds with one offensive give 2 and 1.
			Assert.Equal(new[] { 4, 1, 1, 2, 1, 1, 1, 1, 1, 1, 1, 1 }, new[] { q.TotalPoints, q.ThreesMade, q.TwosAttempted,
				q.TotalRebounds, q.OffensiveRebounds, q.TotalAssists, q.TotalTurnovers, q.TotalFouls, q.TotalSteals,
				q.TotalBlocks, q.Substitutions.Count, q.FreeThrowsMade });
			Shot shot = (Shot)q.Shots[0];
			Assert.Equal(new[] { 0.25f, 0.5f }, new[] { shot.X, shot.Y });
			Assert.Equal(2, shot.Period);
			Assert.Equal(7, ((Stat)q.Blocks[0]).Time);
			// The other home player was given nothing and must come back with no stats at all.
			Assert.Empty(((Player)opened.HomeTeam.PlayerRoster[0]).AllStats);
		}

		[Fact]
		public void APlayerWithNoListenersTakesAndLosesStatsAndEqualsOnlyAPlayer()
		{
			Player p = new Player();
			Shot made = NewShot(true, 2, 1);
			p.Shots.Add(made);
			Assert.Equal(2, p.TotalPoints);
			// Removing the shot must take its points back off, from 2 to 0.
			p.Shots.Remove(made);
			Assert.Equal(0, p.TotalPoints);
			Assert.False(p.Equals(null));
			Assert.False(p.Equals(made));
		}

		[Fact]
		public void ASeasonTotalsTheTeamAndItsOpponentsOverGamesAtHomeAndAway()
		{
			Team ours = UI.NewTeam("Ours", 2);
			string teamFile = UI.NewFile(".team");
			ours.Save(teamFile);
			Season season = new Season();
			season.Name = "2026";
			season.Team.Open(teamFile);

			// Loop 0 puts our team at home and loop 1 puts it away; each game opens its own Team
			// from the same file as season.Team.
			for (int i = 0; i < 2; i++)
			{
				Game game = new Game();
				Team us = new Team();
				us.Open(teamFile);
				Team them = UI.NewTeam("Them" + i, 1);
				game.HomeTeam = i == 0 ? us : them;
				game.VisitingTeam = i == 0 ? them : us;
				((Player)us.PlayerRoster[0]).Shots.AddRange(new[] { NewShot(true, 3, 1), NewShot(false, 2, 1) });
				((Player)them.PlayerRoster[0]).Shots.AddRange(new[] { NewShot(true, 2, 1) });
				((Player)them.PlayerRoster[0]).Fouls.AddRange(new[] { new Foul() });
				// Only the second game gives the reserve stats, so the reserve is expected to
				// count for one game.
				if (i == 1)
				{
					Player reserve = (Player)us.PlayerRoster[1];
					reserve.Rebounds.AddRange(new[] { new Rebound() });
					reserve.Substitutions.AddRange(new[] { Sub(false, 1, 480), Sub(true, 1, 330) });
				}
				season.Games.Add(game);
			}
			string file = UI.NewFile(".season");
			season.Save(file);
			season = new Season();
			season.Open(file);

			Assert.Equal("2026", season.Name);
			// In each game our first player makes a three and misses a two, while their player
			// makes a two and fouls. That gives 2 games, 6 and 4 points, 2 opponent fouls, 2
			// threes and the reserve's 1 rebound.
			Assert.Equal(new[] { 2, 6, 4, 2, 2, 1 }, new[] { season.TotalGames, season.TotalPoints, season.TotalPointsOpponents,
				season.TotalFoulsOpponents, season.TotalThreesMade, season.TotalRebounds });
			// Field goals are 2 made of 4 tried, so 0.5. Our twos are 0 of 2 and theirs 2 of 2.
			// Averages divide by 2 games: 6/2 = 3 and 1/2 = 0.5.
			Assert.Equal(0.5m, season.TotalFieldGoalsPercent);
			Assert.Equal(0m, season.TotalTwosPercent);
			Assert.Equal(1m, season.TotalTwosPercentOpponents);
			Assert.Equal(3m, season.TotalAveragePoints);
			Assert.Equal(0.5m, season.TotalAverageRebounds);

			// Players come from the team object saved before the games, not from any game's copy,
			// so the season must match them across copies.
			Player first = (Player)ours.PlayerRoster[0], second = (Player)ours.PlayerRoster[1];
			Assert.Equal(new[] { 2, 6, 0 }, new[] { season.GetPlayerTotalGames(first), season.GetPlayerTotalPoints(first),
				season.GetPlayerTotalRebounds(first) });
			Assert.Equal(3m, season.GetPlayerTotalAveragePoints(first));
			Assert.Equal(1, season.GetPlayerTotalGames(second));
			// The reserve's average is 1 rebound over the 1 game it played, not over both season
			// games.
			Assert.Equal(1m, season.GetPlayerTotalAverageRebounds(second));
			// The reserve was on court from 480 to 330, which is 150 seconds, and this is shown as
			// 2.
			Assert.Equal("2", season.GetPlayerTotalPlayingTime(second));
		}

		[Fact]
		public void MinutesCountEntryToExitWithinAPeriodOnly()
		{
			Player p = new Player();
			// Time counts down within a period. The spell from 480 to 390 gives 90 seconds. The
			// entry at 100 in period 1 has no exit in that period, so it adds nothing. The spell
			// from 300 to 0 in period 2 gives 300, for a total of 390.
			p.Substitutions.AddRange(new[] { Sub(false, 1, 480), Sub(true, 1, 390), Sub(false, 1, 100),
				Sub(true, 2, 400), Sub(false, 2, 300), Sub(true, 2, 0) });
			Assert.Equal(390, p.SecondsPlayed);
			// 390 seconds is 6.5 minutes, written with the 2 decimals asked for.
			Assert.Equal("6.50", p.GetFormattedMinutesPlayed(2));
		}

		[Fact]
		public void ATeamsShotsComeByPeriod()
		{
			Team team = UI.NewTeam("T", 2);
			((Player)team.PlayerRoster[0]).Shots.AddRange(new[] { NewShot(true, 2, 1), NewShot(true, 2, 3) });
			((Player)team.PlayerRoster[1]).Shots.AddRange(new[] { NewShot(false, 3, 3) });
			((Player)team.PlayerRoster[1]).Fouls.AddRange(new[] { Stat(new Foul(), 4, 0) });
			// The list is indexed from 0, while GetsShotsPerPeriod takes the period number. Period
			// 3 has one shot from each player, and the foul adds no shot to period 4.
			ArrayList periods = team.ShotsPerPeriod;
			Assert.Equal(new[] { 1, 0, 2, 0 }, new[] { ((ArrayList)periods[0]).Count, ((ArrayList)periods[1]).Count,
				((ArrayList)periods[2]).Count, ((ArrayList)periods[3]).Count });
			Assert.Equal(2, team.GetsShotsPerPeriod(3).Count);
		}

		[Fact]
		public void TheCourtDrawsAMadeShotAsACircleAndAMissAsAnX()
		{
			using (Court court = new Court(0, 0))
			{
				// At 200 by 168 pixels, X 0.1 and 0.9 land at 20 and 180, and Y 0.9 lands at about
				// 151.
				court.Size = new Size(200, 168);
				Shot made = NewShot(true, 3, 1), missed = NewShot(false, 3, 1);
				made.X = 0.1f;
				missed.X = 0.9f;
				made.Y = missed.Y = 0.9f;
				court.DrawShots(new ArrayList(new[] { made, missed }), Court.DrawOptions.AddShots);
				Bitmap image = court.CourtImage();
				Bitmap printed = new Bitmap(200, 168);
				using (Graphics g = Graphics.FromImage(printed))
					court.Print(g);
				// CourtImage and Print must both draw the same marks.
				foreach (Bitmap b in new[] { image, printed })
				{
					// Each mark is 12 pixels square around its point: (20, 151) and (180, 151).
					Assert.Equal(Color.Red.ToArgb(), b.GetPixel(14, 151).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(20, 151).ToArgb());
					// The miss is an X: a point next to its centre lies on a stroke, while the
					// middle of its left side falls between the arms.
					Assert.Equal(Color.Red.ToArgb(), b.GetPixel(179, 150).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(174, 151).ToArgb());
				}
			}
		}

		[Fact]
		public void ASixthPlayerIsRefusedOnCourt()
		{
			Team team = UI.NewTeam("T", 6);
			// Five starts fill the court for period 1 at 480.
			for (int i = 0; i < 5; i++)
				team.StartPlayer((Player)team.PlayerRoster[i], 1, 480);
			Player sixth = (Player)team.PlayerRoster[5];
			Exception e = Assert.Throws<Exception>(() => team.StartPlayer(sixth, 1, 480));
			Assert.Equal("There are already 5 players on the court.", e.Message);
			// The refusal leaves the sixth player benched with no substitution recorded.
			Assert.Equal(Player.CourtPosition.Bench, sixth.CurrentCourtPosition);
			Assert.Empty(sixth.Substitutions);
		}
	}
}
