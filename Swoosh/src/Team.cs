/*
 * Holds a team's id, names, colors and a roster of Player objects, and computes every team total
 * by summing the players' own counters on each read, so nothing is cached. Shooting percentages
 * divide those sums and return zero when there are no attempts. StartPlayer and BenchPlayer set a
 * player's court position and log a Substitution with the given period and time. SerializeXML and
 * DeserializeXml write and read a team element whose attributes hold the team fields and whose
 * children hold the players; Save and Open wrap them for files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Globalization;

namespace Swoosh
{
	public class Team
	{
		/// <summary>
		/// Comes from GetNewID unless a loaded document supplies an id attribute.
		/// </summary>
		public long ID;
		public ArrayList PlayerRoster;
		public string Name;
		public string Nickname;
		public Color HomeColor;
		public Color VisitorColor;

		/// <summary>
		/// The unchecked cast is needed because the literal exceeds int.MaxValue; as a signed ARGB
		/// value it is -4144960, which is what SerializeXML writes for an unset color.
		/// </summary>
		private Color mDefaultColor = Color.FromArgb(unchecked((int)0xffc0c0c0));

		public Team()
		{
			PlayerRoster = new ArrayList();
			ID = GetNewID();
			HomeColor = mDefaultColor;
			VisitorColor = mDefaultColor;
		}
		/// <summary>
		/// Sums each player's TotalPoints; an empty roster gives 0.
		/// </summary>
		public int Score
		{
			get
			{
				int PlayerSum = 0;
				foreach (Player player in PlayerRoster)
				{
					PlayerSum += player.TotalPoints;
				}
				return PlayerSum;
			}
		}
		public int ThreesMade
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.ThreesMade;
				}
				return Sum;
			}
		}
		public int ThreesAttempted
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.ThreesAttempted;
				}
				return Sum;
			}
		}
		/// <summary>
		/// A fraction between 0 and 1, not a percent: 3 made of 8 attempts gives 0.375. The zero
		/// check avoids a DivideByZeroException from decimal division.
		/// </summary>
		public decimal ThreesPercent
		{
			get
			{
				int Attempts = ThreesAttempted;
				if (Attempts == 0)
					return 0;
				else
					return (Decimal)ThreesMade / Attempts;

			}

		}
		public int TwosMade
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.TwosMade;
				}
				return Sum;
			}
		}
		public int TwosAttempted
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.TwosAttempted;
				}
				return Sum;
			}
		}
		public decimal TwosPercent
		{
			get
			{
				int Attempts = TwosAttempted;
				if (Attempts == 0)
					return 0;
				else
					return (Decimal)TwosMade / Attempts;

			}

		}
		/// <summary>
		/// Field goals count twos and threes only, so free throws are left out of this and
		/// FieldGoalPercentage.
		/// </summary>
		public int FieldGoalsMade
		{
			get
			{
				return TwosMade + ThreesMade;
			}
		}
		public int FieldGoalsAttempted
		{
			get
			{
				return TwosAttempted + ThreesAttempted;
			}
		}
		public decimal FieldGoalPercentage
		{
			get
			{
				int Attempts = FieldGoalsAttempted;
				if (Attempts == 0)
					return 0;
				else
					return (Decimal)FieldGoalsMade / Attempts;
			}
		}
		/// <summary>
		/// Reads the document's first node as the team element. The name and nickname attributes
		/// must exist, since InnerText is read without a null check, while id and both colors fall
		/// back to a new id or the default color. Players are appended to the current roster, which
		/// is not cleared first.
		/// </summary>
		public void DeserializeXml(XmlDocument dom)
		{
			XmlNode ID_Node = dom.FirstChild.Attributes.GetNamedItem("id");
			Name = dom.FirstChild.Attributes.GetNamedItem("name").InnerText;
			Nickname = dom.FirstChild.Attributes.GetNamedItem("nickname").InnerText;
			XmlNode Color_Node = dom.FirstChild.Attributes.GetNamedItem("homecolor");

			if (ID_Node == null)
			{
				ID = GetNewID();
			}
			else
			{
				ID = long.Parse(ID_Node.InnerText);
			}


			if (Color_Node == null)
			{
				HomeColor = mDefaultColor;
			}
			else
			{
				// Expects the signed integer written by SerializeXML through ToArgb.
				HomeColor = Color.FromArgb(int.Parse(Color_Node.InnerText, CultureInfo.InvariantCulture));
			}

			Color_Node = dom.FirstChild.Attributes.GetNamedItem("visitorcolor");

			if (Color_Node == null)
			{
				VisitorColor = mDefaultColor;
			}
			else
			{
				VisitorColor = Color.FromArgb(int.Parse(Color_Node.InnerText, CultureInfo.InvariantCulture));
			}

			// GetElementsByTagName searches the whole document, so any player element at any depth
			// is loaded.
			XmlNodeList PlayerNodes = dom.GetElementsByTagName("player");

			foreach (XmlElement PlayerElement in PlayerNodes)
			{
				Player player = new Player();
				player.DeserializeXML(PlayerElement);
				PlayerRoster.Add(player);
			}
		}
		/// <summary>
		/// Current clock ticks plus a random 0 to 9, so two teams built within the same tick can
		/// still get the same id.
		/// </summary>
		private long GetNewID()
		{
			Random rnd = new Random();
			return DateTime.Now.Ticks + (long)(rnd.NextDouble() * 10);
		}
		public int FreeThrowsMade
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.FreeThrowsMade;
				}
				return Sum;
			}
		}
		public int FreeThrowsAttempted
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.FreeThrowsAttempted;
				}
				return Sum;
			}
		}
		public decimal FreeThrowPercentage
		{
			get
			{
				int Attempts = FreeThrowsAttempted;
				if (Attempts == 0)
					return 0;
				else
					return (Decimal)FreeThrowsMade / Attempts;

			}

		}
		public int OffensiveRebounds
		{
			get
			{
				int Sum = 0;
				foreach (Player player in PlayerRoster)
				{
					Sum += player.OffensiveRebounds;
				}
				return Sum;
			}
		}

		public int DefensiveRebounds
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.DefensiveRebounds;
				}
				return sum;
			}
		}

		public int TotalRebounds
		{
			get
			{
				return OffensiveRebounds + DefensiveRebounds;
			}

		}
		public int TotalSteals
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.TotalSteals;
				}
				return sum;
			}
		}
		public int TotalTurnovers
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.TotalTurnovers;
				}
				return sum;
			}
		}
		public int TotalBlocks
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.TotalBlocks;
				}
				return sum;
			}
		}
		public int TotalAssists
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.TotalAssists;
				}
				return sum;
			}
		}
		public int TotalFouls
		{
			get
			{
				int sum = 0;
				foreach (Player player in PlayerRoster)
				{
					sum += player.TotalFouls;
				}
				return sum;
			}
		}
		/// <summary>
		/// Returns early without logging anything if the player is already on the court.
		/// </summary>
		public void StartPlayer(Player player, int period, int time)
		{
			if (player.CurrentCourtPosition == Player.CourtPosition.OnCourt)
				return; //The player is already in the game.
			int sum = 0;
			// Counts only players found in this roster, so the given player need not be a member.
			foreach (Player PlayerTemp in PlayerRoster)
			{
				if (PlayerTemp.CurrentCourtPosition == Player.CourtPosition.OnCourt)
				{
					sum++;
				}
			}
			// With five already on the court this throws before any state changes.
			if (sum >= 5)
				throw new Exception("There are already 5 players on the court.");
			player.CurrentCourtPosition = Player.CourtPosition.OnCourt;
			Substitution sub = new Substitution();
			sub.Period = period;
			sub.Time = time;
			sub.OutOfGame = false;
			player.Substitutions.Add(sub);

		}
		/// <summary>
		/// Unlike StartPlayer, this makes no check and logs a substitution even if the player is
		/// already on the bench.
		/// </summary>
		public void BenchPlayer(Player player, int period, int time)
		{
			player.CurrentCourtPosition = Player.CourtPosition.Bench;
			Substitution sub = new Substitution();
			sub.Period = period;
			sub.Time = time;
			sub.OutOfGame = true;
			player.Substitutions.Add(sub);
		}
		public XmlElement SerializeXML(XmlDocument dom, bool IncludePlayerStats)
		{
			XmlElement DomTeam = dom.CreateElement("team");
			DomTeam.SetAttribute("id", ID.ToString(CultureInfo.InvariantCulture));
			DomTeam.SetAttribute("name", Name);
			DomTeam.SetAttribute("nickname", Nickname);
			// Colors are stored as ToArgb integers so DeserializeXml can rebuild them with
			// Color.FromArgb.
			DomTeam.SetAttribute("homecolor", HomeColor.ToArgb().ToString());
			DomTeam.SetAttribute("visitorcolor", VisitorColor.ToArgb().ToString());
			foreach (Player player in PlayerRoster)
			{
				DomTeam.AppendChild(player.SerializeXML(dom, IncludePlayerStats));
			}
			return DomTeam;
		}
		/// <summary>
		/// Writes players without their stats, so a saved file holds the roster but not game data.
		/// </summary>
		public void Save(string FileName)
		{
			XmlDocument dom = new XmlDocument();
			XmlElement DomTeam = SerializeXML(dom, false);
			dom.AppendChild(DomTeam);
			dom.Save(FileName);
		}
		/// <summary>
		/// Because DeserializeXml appends, opening a file into a Team that already has players adds
		/// to them.
		/// </summary>
		public void Open(string FileName)
		{
			XmlDocument dom = new XmlDocument();
			dom.Load(FileName);
			DeserializeXml(dom);
		}
		/// <summary>
		/// The highest Period found in any player's AllStats, or 0 when there are none.
		/// </summary>
		public int MaxStatPeriod
		{
			get
			{
				int MaxPeriod = 0;

				foreach (Player player in PlayerRoster)
				{
					foreach (Stat stat in player.AllStats)
					{
						if (stat.Period > MaxPeriod)
						{
							MaxPeriod = stat.Period;
						}
					}
				}
				return MaxPeriod;
			}
		}
		//The ArrayList of ArrayLists contains an ArrayList (Collection of Shots) by period.
		public ArrayList ShotsPerPeriod
		{
			// Index i holds the shots from period i + 1: with MaxPeriod 4 there are four lists,
			// and a shot from period 3 goes in list 2. A shot whose Period is below 1 or above
			// MaxStatPeriod gives an index outside the list.
			get
			{
				ArrayList Periods = new ArrayList();
				int MaxPeriod = MaxStatPeriod;

				//First build a list of lists for the max period.
				for (int i = 1; i <= MaxPeriod; i++)
				{
					ArrayList PeriodShots = new ArrayList();
					Periods.Add(PeriodShots);
				}

				foreach (Player player in PlayerRoster)
				{
					foreach (Shot shot in player.Shots)
					{
						ArrayList PeriodList = (ArrayList)Periods[shot.Period - 1];
						PeriodList.Add(shot);

					}
				}
				return Periods;
			}
		}
		/// <summary>
		/// Concatenates each player's shots for that period in roster order.
		/// </summary>
		public ArrayList GetsShotsPerPeriod(int PeriodNumber)
		{
			ArrayList PeriodShots = new ArrayList();
			foreach (Player player in PlayerRoster)
			{
				PeriodShots.AddRange(player.GetShotsPerPeriod(PeriodNumber));
			}
			return PeriodShots;
		}
	}
}
