/*
 * Keeps one team's season as a list of games and turns it into season totals, ratios and per-game
 * averages for the team, for its opponents and for single players. Open reads a saved file into
 * Name, Team and Games through DeserializeXML, and Save writes them back through SerializeXML,
 * with the team element first and the games after it. Every stat property or method walks Games
 * again on each call. In each game, getTeamsFromGame compares team IDs to decide which side
 * belongs to this season. Nothing is cached, so a change to Games shows up in the next read.
 */
using System;
using System.Collections;

namespace Swoosh
{
	public class Season
	{
		#region ' Fields, Enums '


		#endregion ' Fields, Enums '

		#region ' Constructors, Destructors, Init '

		/// <summary>
		/// Holds Game objects. The stat loops cast each entry to Game, so any other type in the
		/// list throws InvalidCastException when a stat is read.
		/// </summary>
		public ArrayList Games;
		public string Name;
		/// <summary>
		/// The season's own team. Only its ID is compared with each game's home and visiting teams,
		/// so per-game numbers come from the Team objects inside the games, not from this one.
		/// </summary>
		public Team Team;


		/// <summary>
		/// Starts with no games and a blank team, so every total reads 0 and every ratio or average
		/// falls back to 0 until games are added or a file is opened.
		/// </summary>
		public Season()
		{
			this.Games = new ArrayList();
			this.Team = new Team();
		}

		/// <summary>
		/// Splits a game into this season's side and the other side by ID. When the home team's ID
		/// equals this.Team.ID, the home team is ours. In every other case, including one where
		/// neither ID matches, the visiting team is taken as ours and the home team as the
		/// opponent.
		/// </summary>
		private void getTeamsFromGame(Game game, out Team seasonTeam, out Team opponentsTeam)
		{
			if (this.Team.ID == game.HomeTeam.ID)
			{
				seasonTeam = game.HomeTeam;
				opponentsTeam = game.VisitingTeam;
			}
			else
			{
				seasonTeam = game.VisitingTeam;
				opponentsTeam = game.HomeTeam;
			}
		}

		#endregion ' Constructors, Destructors, Init '

		#region ' IO Methods '

		/// <summary>
		/// Expects the document's first child to be the season element. Its first child must be the
		/// team, and its remaining children are games, which is the layout Save writes. Name, Team
		/// and Games are all replaced, so earlier games are dropped. Each child is imported into a
		/// document of its own, so Team.DeserializeXml and Game.DeserializeXML each receive a
		/// standalone document whose root is that element.
		/// </summary>
		public void DeserializeXML(System.Xml.XmlDocument dom)
		{
			// <season name="Name">
			this.Name = dom.FirstChild.Attributes.GetNamedItem("name").InnerText;

			// <team... />
			this.Team = new Team();
			System.Xml.XmlDocument teamRefDom = new System.Xml.XmlDocument();
			// The deep copy (true) brings the team's attributes and descendants along. A node has
			// to be imported before it can be appended to a different document.
			System.Xml.XmlNode teamRef = teamRefDom.ImportNode(dom.FirstChild.FirstChild, true);
			teamRefDom.AppendChild(teamRef);

			this.Team.DeserializeXml(teamRefDom);

			// <game>...</game>
			this.Games = new ArrayList();
			foreach (System.Xml.XmlNode gameref in dom.FirstChild.ChildNodes)
			{
				// Compares node references, so only the very first child is skipped. Every later
				// child, whatever its name, is handed to Game.DeserializeXML.
				if (gameref != dom.FirstChild.FirstChild) // exclude team				
				{
					System.Xml.XmlDocument gameRefDom = new System.Xml.XmlDocument();
					System.Xml.XmlNode gameRef = gameRefDom.ImportNode(gameref, true);
					gameRefDom.AppendChild(gameRef);

					Game g = new Game();
					g.DeserializeXML(gameRefDom);
					this.Games.Add(g);
				}
			}
		}

		/// <summary>
		/// If XmlDocument.Load throws for a missing or malformed file, it does so before
		/// DeserializeXML touches any field, so Name, Team and Games keep their old values.
		/// </summary>
		public void Open(string FileName)
		{
			System.Xml.XmlDocument domDocument = new System.Xml.XmlDocument();
			domDocument.Load(FileName);
			DeserializeXML(domDocument);
		}

		/// <summary>
		/// Builds the season element in the given document but does not attach it, so the caller
		/// must append it, as Save does. The team goes in before the games because DeserializeXML
		/// treats the first child as the team.
		/// </summary>
		public System.Xml.XmlElement SerializeXML(System.Xml.XmlDocument dom)
		{
			System.Xml.XmlElement element = dom.CreateElement("season");

			element.SetAttribute("name", this.Name);
			element.AppendChild(this.Team.SerializeXML(dom, false));

			// <game />...
			foreach (Game g in this.Games)
			{
				element.AppendChild(g.SerializeXML(dom));
			}

			return element;
		}

		/// <summary>
		/// Creates a fresh document holding only the season element, with no XML declaration, so
		/// when the file is read back the season element is the first child that DeserializeXML
		/// looks for. XmlDocument.Save overwrites an existing file.
		/// </summary>
		public void Save(string FileName)
		{
			System.Xml.XmlDocument dom = new System.Xml.XmlDocument();

			System.Xml.XmlElement seasonElement = SerializeXML(dom);

			dom.AppendChild(seasonElement);

			dom.Save(FileName);
		}
		#endregion ' IO Methods '

		/* BEGIN TEAM STATS */
		#region ' Team Stats '
		public int TotalGames
		{
			get
			{
				// Counts every entry in Games. The team averages below divide by this count, while
				// the player averages divide by GetPlayerTotalGames instead.
				return this.Games.Count;
			}
		}

		public int TotalTwosMade
		{
			// made inside the three point arc
			get
			{
				// Opponents false selects this season's side of each game, as chosen by
				// getTeamsFromGame.
				return this.getTotalStats(false, Season.StatList.TwosMade);
			}
		}

		public int TotalTwosMadeOpponents
		{
			get
			{
				// Opponents true sums the other side of each game, whichever team that was.
				return this.getTotalStats(true, Season.StatList.TwosMade);
			}
		}

		public int TotalTwosAttempted
		{
			// attempted inside the three point arc
			get
			{
				return this.getTotalStats(false, Season.StatList.TwosAttempted);
			}
		}

		public int TotalTwosAttemptedOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.TwosAttempted);
			}
		}

		public decimal TotalTwosPercent
		{
			get
			{
				int twosAttempted = TotalTwosAttempted;

				// Returns a fraction from 0 to 1, not a percentage: 12 made of 30 attempted gives
				// 12 / 30 = 0.4. Casting to decimal before dividing keeps the fraction, where int
				// division would give 0. Zero attempts returns 0, where decimal division would
				// throw DivideByZeroException.
				if (twosAttempted != 0) return ((decimal)TotalTwosMade / twosAttempted);
				return new decimal(0);
			}
		}

		public decimal TotalTwosPercentOpponents
		{
			get
			{
				int twosAttempted = TotalTwosAttemptedOpponents;
				
				if (twosAttempted != 0) return ((decimal)TotalTwosMadeOpponents / twosAttempted);
				return new decimal(0);
			}
		}

		public int TotalThreesMade
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.ThreesMade);
			}
		}

		public int TotalThreesMadeOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.ThreesMade);
			}
		}

		public int TotalThreesAttempted
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.ThreesAttempted);
			}
		}

		public int TotalThreesAttemptedOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.ThreesAttempted);
			}
		}

		public decimal TotalThreesPercent
		{
			get
			{
				int threesAttempted = TotalThreesAttempted;

				if (threesAttempted != 0) return ((decimal)TotalThreesMade / threesAttempted);
				return new decimal(0);
			}
		}

		public decimal TotalThreesPercentOpponents
		{
			get
			{
				int threesAttempted = TotalThreesAttemptedOpponents;

				if (threesAttempted != 0) return ((decimal)TotalThreesMadeOpponents / threesAttempted);
				return new decimal(0);
			}
		}

		public int TotalFieldGoalsMade
		{
			get
			{
				// Field goals are twos plus threes only, with free throws kept apart. Each operand
				// runs its own loop over Games.
				return this.TotalTwosMade + this.TotalThreesMade;
			}
		}

		public int TotalFieldGoalsMadeOpponents
		{
			get
			{
				return this.TotalTwosMadeOpponents + this.TotalThreesMadeOpponents;
			}
		}

		public int TotalFieldGoalsAttempted
		{
			get
			{
				return this.TotalTwosAttempted + this.TotalThreesAttempted;
			}
		}

		public int TotalFieldGoalsAttemptedOpponents
		{
			get
			{
				return this.TotalTwosAttemptedOpponents + this.TotalThreesAttemptedOpponents;
			}
		}

		public decimal TotalFieldGoalsPercent
		{
			get
			{
				int fieldGoalsAttempted = this.TotalFieldGoalsAttempted;
				
				// Made and attempted are both sums of twos and threes. For example, 10 of 20 twos
				// and 3 of 10 threes give 13 / 30, about 0.433, not the mean of the two separate
				// ratios.
				if (fieldGoalsAttempted != 0) return ((decimal)this.TotalFieldGoalsMade / fieldGoalsAttempted);
				return new decimal(0);
			}
		}

		public decimal TotalFieldGoalsPercentOpponents
		{
			get
			{
				int fieldGoalsAttempted = this.TotalFieldGoalsAttemptedOpponents;
				
				if (fieldGoalsAttempted != 0) return ((decimal)this.TotalFieldGoalsMadeOpponents / fieldGoalsAttempted);
				return new decimal(0);
			}
		}

		public int TotalFreeThrowsMade
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.FreeThrowsMade);
			}
		}

		public int TotalFreeThrowsMadeOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.FreeThrowsMade);
			}
		}

		public int TotalFreeThrowsAttempted
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.FreeThrowsAttempted);
			}
		}

		public int TotalFreeThrowsAttemptedOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.FreeThrowsAttempted);
			}
		}

		public decimal TotalFreeThrowsPercent
		{
			get
			{
				int freeThrowsAttempted = TotalFreeThrowsAttempted;

				if (freeThrowsAttempted != 0) return ((decimal)TotalFreeThrowsMade / freeThrowsAttempted);
				return new decimal(0);
			}
		}

		public decimal TotalFreeThrowsPercentOpponents
		{
			get
			{
				int freeThrowsAttempted = TotalFreeThrowsAttemptedOpponents;

				if (freeThrowsAttempted != 0) return ((decimal)TotalFreeThrowsMadeOpponents / freeThrowsAttempted);
				return new decimal(0);
			}
		}

		public int TotalPoints
		{
			get
			{
				// Takes each game's Team.Score rather than rebuilding points from made shots and
				// free throws.
				return this.getTotalStats(false, Season.StatList.TotalPoints);
			}
		}

		public int TotalPointsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.TotalPoints);
			}
		}

		public decimal TotalAveragePoints
		{
			get
			{
				int games = this.TotalGames;
				// Divides by every game in the list, so 600 points over 12 games gives 50. With no
				// games it returns 0.
				if (games != 0) return ((decimal)this.TotalPoints / games);
				return new decimal(0);
			}
		}

		public decimal TotalAveragePointsOpponents
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalPointsOpponents / games);
				return new decimal(0);
			}
		}

		public int TotalOffensiveRebounds
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.OffensiveRebounds);
			}
		}

		public int TotalOffensiveReboundsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.OffensiveRebounds);
			}
		}

		public int TotalDefensiveRebounds
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.DefensiveRebounds);
			}
		}

		public int TotalDefensiveReboundsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.DefensiveRebounds);
			}
		}

		public int TotalRebounds
		{
			get
			{
				// Offensive and defensive rebounds are summed in two separate passes over Games.
				return (this.TotalOffensiveRebounds + this.TotalDefensiveRebounds);
			}
		}

		public int TotalReboundsOpponents
		{
			get
			{
				return (this.TotalOffensiveReboundsOpponents + this.TotalDefensiveReboundsOpponents);
			}
		}

		public decimal TotalAverageRebounds
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalRebounds / games);
				return new decimal(0);
			}
		}

		public decimal TotalAverageReboundsOpponents
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalReboundsOpponents / games);
				return new decimal(0);
			}
		}

		public int TotalTurnovers
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.Turnovers);
			}
		}

		public int TotalTurnoversOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.Turnovers);
			}
		}

		public decimal TotalAverageTurnovers
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalTurnovers / games);
				return new decimal(0);
			}
		}

		public decimal TotalAverageTurnoversOpponents
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalTurnoversOpponents / games);
				return new decimal(0);
			}
		}

		public int TotalSteals
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.Steals);
			}
		}

		public int TotalStealsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.Steals);
			}
		}

		public decimal TotalAverageSteals
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalSteals / games);
				return new decimal(0);
			}
		}

		public decimal TotalAverageStealsOpponents
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalStealsOpponents / games);
				return new decimal(0);
			}
		}

		public int TotalAssists
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.Assists);
			}
		}

		public int TotalAssistsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.Assists);
			}
		}

		public decimal TotalAverageAssists
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalAssists / games);
				return new decimal(0);
			}
		}

		public decimal TotalAverageAssistsOpponents
		{
			get
			{
				int games = this.TotalGames;
				if (games != 0) return ((decimal)this.TotalAssistsOpponents / games);
				return new decimal(0);
			}
		}

		public int TotalFouls
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.Fouls);
			}
		}

		public int TotalFoulsOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.Fouls);
			}
		}

		public int TotalBlocks
		{
			get
			{
				return this.getTotalStats(false, Season.StatList.Blocks);
			}
		}

		public int TotalBlocksOpponents
		{
			get
			{
				return this.getTotalStats(true, Season.StatList.Blocks);
			}
		}

		/// <summary>
		/// Sums one stat over all games, for this season's side when Opponents is false or for the
		/// other side when it is true. An empty season returns 0. TotalGames and PlayingTime match
		/// no case in this switch, so asking for them adds nothing and yields 0.
		/// </summary>
		private int getTotalStats(bool Opponents, Season.StatList stat)
		{
			int total = 0;

			foreach (Game g in Games)
			{
				Team seasonTeam;
				Team opponentsTeam;

				this.getTeamsFromGame(g, out seasonTeam, out opponentsTeam);

				Team team;

				if (Opponents)
				{
					team = opponentsTeam;
				}
				else
				{
					team = seasonTeam;
				}

				switch (stat)
				{
					case StatList.TwosMade:
						total += team.TwosMade;
						break;
					case StatList.TwosAttempted:
						total += team.TwosAttempted;
						break;
					case StatList.ThreesMade:
						total += team.ThreesMade;
						break;
					case StatList.ThreesAttempted:
						total += team.ThreesAttempted;
						break;
					case StatList.FreeThrowsMade:
						total += team.FreeThrowsMade;
						break;
					case StatList.FreeThrowsAttempted:
						total += team.FreeThrowsAttempted;
						break;
					case StatList.TotalPoints:
						total += team.Score;
						break;
					case StatList.OffensiveRebounds:
						total += team.OffensiveRebounds;
						break;
					case StatList.DefensiveRebounds:
						total += team.DefensiveRebounds;
						break;
					case StatList.Turnovers:
						total += team.TotalTurnovers;
						break;
					case StatList.Steals:
						total += team.TotalSteals;
						break;
					case StatList.Assists:
						total += team.TotalAssists;
						break;
					case StatList.Fouls:
						total += team.TotalFouls;
						break;
					case StatList.Blocks:
						total += team.TotalBlocks;
						break;
				}
			}

			return total;
		}
		#endregion ' Team Stats '

		/* BEGIN PLAYER STATS */
		#region ' Player Stats '
		public int GetPlayerTotalGames(Player player)
		{
			// Counts only games in which the player's roster entry holds at least one recorded
			// stat, so a listed player with no stats in a game does not gain that game. The player
			// averages divide by this count.
			return this.getPlayerTotalStats(player, StatList.TotalGames);
		}

		public int GetPlayerTotalTwosMade(Player player)
		{
			// made inside the three point arc
			return this.getPlayerTotalStats(player, StatList.TwosMade);
		}

		public int GetPlayerTotalTwosAttempted(Player player)
		{
			// attempted inside the three point arc
			return this.getPlayerTotalStats(player, StatList.TwosAttempted);
		}

		public decimal GetPlayerTotalTwosPercent(Player player)
		{
			int twosAttempted = GetPlayerTotalTwosAttempted(player);

			// Same fraction rule as the team ratios: 4 of 10 gives 0.4, and zero attempts gives 0.
			if (twosAttempted != 0) return ((decimal)GetPlayerTotalTwosMade(player) / twosAttempted);
			return new decimal(0);
		}

		public int GetPlayerTotalThreesMade(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.ThreesMade);
		}

		public int GetPlayerTotalThreesAttempted(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.ThreesAttempted);
		}

		public decimal GetPlayerTotalThreesPercent(Player player)
		{
			int threesAttempted = GetPlayerTotalThreesAttempted(player);

			if (threesAttempted != 0) return ((decimal)GetPlayerTotalThreesMade(player) / threesAttempted);
			return new decimal(0);
		}

		public int GetPlayerTotalFieldGoalsMade(Player player)
		{
			return this.GetPlayerTotalTwosMade(player) + this.GetPlayerTotalThreesMade(player);
		}

		public int GetPlayerTotalFieldGoalsAttempted(Player player)
		{
			return this.GetPlayerTotalTwosAttempted(player) + this.GetPlayerTotalThreesAttempted(player);
		}

		public decimal GetPlayerTotalFieldGoalsPercent(Player player)
		{
			int fieldGoalsAttempted = this.GetPlayerTotalFieldGoalsAttempted(player);
			
			// Pools twos and threes before dividing, so the result is the ratio of combined makes
			// to combined attempts.
			if (fieldGoalsAttempted != 0) return ((decimal)this.GetPlayerTotalFieldGoalsMade(player) / fieldGoalsAttempted);
			return new decimal(0);
		}

		public int GetPlayerTotalFreeThrowsMade(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.FreeThrowsMade);
		}

		public int GetPlayerTotalFreeThrowsAttempted(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.FreeThrowsAttempted);
		}

		public decimal GetPlayerTotalFreeThrowsPercent(Player player)
		{
			int freeThrowsAttempted = GetPlayerTotalFreeThrowsAttempted(player);

			if (freeThrowsAttempted != 0) return ((decimal)GetPlayerTotalFreeThrowsMade(player) / freeThrowsAttempted);
			return new decimal(0);
		}

		public int GetPlayerTotalPoints(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.TotalPoints);
		}

		public decimal GetPlayerTotalAveragePoints(Player player)
		{
			int games = this.GetPlayerTotalGames(player);
			// Divides by the player's own games, not by Games.Count: 45 points over 3 games with
			// stats gives 15, even if the season has 10 games.
			if (games != 0)	return ((decimal)this.GetPlayerTotalPoints(player) / games);
			return new decimal(0);
		}

		public int GetPlayerTotalOffensiveRebounds(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.OffensiveRebounds);
		}

		public int GetPlayerTotalDefensiveRebounds(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.DefensiveRebounds);
		}

		public int GetPlayerTotalRebounds(Player player)
		{
			return (this.GetPlayerTotalOffensiveRebounds(player) + this.GetPlayerTotalDefensiveRebounds(player));
		}

		public decimal GetPlayerTotalAverageRebounds(Player player)
		{
			int games = this.GetPlayerTotalGames(player);
			if (games != 0) return ((decimal)this.GetPlayerTotalRebounds(player) / games);
			return new decimal(0);
		}

		public int GetPlayerTotalTurnovers(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.Turnovers);
		}

		public decimal GetPlayerTotalAverageTurnovers(Player player)
		{
			int games = this.GetPlayerTotalGames(player);
			if (games != 0)	return ((decimal)this.GetPlayerTotalTurnovers(player) / games);
			return new decimal(0);
		}

		public int GetPlayerTotalSteals(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.Steals);
		}

		public decimal GetPlayerTotalAverageSteals(Player player)
		{
			int games = this.GetPlayerTotalGames(player);
			if (games != 0)	return ((decimal)this.GetPlayerTotalSteals(player) / games);
			return new decimal(0);
		}

		public int GetPlayerTotalAssists(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.Assists);
		}

		public decimal GetPlayerTotalAverageAssists(Player player)
		{
			int games = this.GetPlayerTotalGames(player);
			if (games != 0)	return ((decimal)this.GetPlayerTotalAssists(player) / games);
			return new decimal(0);
		}

		public int GetPlayerTotalFouls(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.Fouls);
		}

		public int GetPlayerTotalBlocks(Player player)
		{
			return this.getPlayerTotalStats(player, StatList.Blocks);
		}

		/// <summary>
		/// Sums SecondsPlayed over the season, converts to minutes and rounds to a whole number
		/// returned as text. Math.Round with no mode rounds halves to the even neighbour, so 150
		/// seconds (2.5 minutes) shows "2" and 210 seconds (3.5 minutes) shows "4".
		/// </summary>
		public string GetPlayerTotalPlayingTime(Player player)
		{
			int time = this.getPlayerTotalStats(player, StatList.PlayingTime);
			double minutes = ((double)time / 60);
			return Math.Round(minutes, 0).ToString();
		}

		/// <summary>
		/// Looks for the player only on this season's side of each game. Games where the player is
		/// not on that roster, and all opposing players, add nothing. An empty season returns 0.
		/// </summary>
		private int getPlayerTotalStats(Player player, StatList stat)
		{
			int total = 0;

			foreach (Game g in Games)
			{
				Team seasonTeam;
				Team opponentsTeam;

				this.getTeamsFromGame(g, out seasonTeam, out opponentsTeam);

				// IndexOf finds the first entry that ArrayList counts as equal to player. The
				// numbers are then read from that roster entry inside the game, not from the
				// object passed in.
				int teamRosterIndex = seasonTeam.PlayerRoster.IndexOf(player);

				if (teamRosterIndex != -1)
				{
					Player teamPlayerStats = (Player)seasonTeam.PlayerRoster[teamRosterIndex];
					
					switch (stat)
					{
						case StatList.TotalGames:
							if (teamPlayerStats.AllStats.Count > 0) total++;
							break;
						case StatList.TwosMade:
							total += teamPlayerStats.TwosMade;
							break;
						case StatList.TwosAttempted:
							total += teamPlayerStats.TwosAttempted;
							break;
						case StatList.ThreesMade:
							total += teamPlayerStats.ThreesMade;
							break;
						case StatList.ThreesAttempted:
							total += teamPlayerStats.ThreesAttempted;
							break;
						case StatList.FreeThrowsMade:
							total += teamPlayerStats.FreeThrowsMade;
							break;
						case StatList.FreeThrowsAttempted:
							total += teamPlayerStats.FreeThrowsAttempted;
							break;
						case StatList.TotalPoints:
							total += teamPlayerStats.TotalPoints;
							break;
						case StatList.OffensiveRebounds:
							total += teamPlayerStats.OffensiveRebounds;
							break;
						case StatList.DefensiveRebounds:
							total += teamPlayerStats.DefensiveRebounds;
							break;
						case StatList.Turnovers:
							total += teamPlayerStats.TotalTurnovers;
							break;
						case StatList.Steals:
							total += teamPlayerStats.TotalSteals;
							break;
						case StatList.Assists:
							total += teamPlayerStats.TotalAssists;
							break;
						case StatList.Fouls:
							total += teamPlayerStats.TotalFouls;
							break;
						case StatList.Blocks:
							total += teamPlayerStats.TotalBlocks;
							break;
						case StatList.PlayingTime:
							total += teamPlayerStats.SecondsPlayed;
							break;
					}
				}
			}

			return total;
		}
		#endregion ' Player Stats '

		#region ' Lists '

		/// <summary>
		/// Private selector passed to getTotalStats and getPlayerTotalStats. TotalGames and
		/// PlayingTime are handled only by the player switch.
		/// </summary>
		private enum StatList
		{
			TwosMade,
			TwosAttempted,
			ThreesMade,
			ThreesAttempted,
			FreeThrowsMade,
			FreeThrowsAttempted,
			TotalPoints,
			OffensiveRebounds,
			DefensiveRebounds,
			Turnovers,
			Steals,
			Assists,
			Fouls,
			Blocks,
			TotalGames,
			PlayingTime,
		}
		#endregion ' Lists '

	}
}
