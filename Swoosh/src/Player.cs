using System;
using System.Collections;
using System.Xml;
using System.Globalization;

namespace Swoosh
{
	/// <summary>
	/// A player on a team
	/// </summary>
	public class Player : IComparable
	{
		#region Public Properties
		///<summary>
		/// The legal court positions for a player
		///</summary>
		public enum CourtPosition { Bench, OnCourt }

		/// <summary>
		/// List of all shots taken by player
		/// </summary>
		public StatCollection Shots;

		/// <summary>
		/// List of all free throws taken by player
		/// </summary>
		public StatCollection FreeThrows;

		/// <summary>
		/// List of all rebounds by player
		/// </summary>
		public StatCollection Rebounds;

		/// <summary>
		/// List of all assists by player
		/// </summary>
		public StatCollection Assists;

		/// <summary>
		/// List of all turnovers by player
		/// </summary>
		public StatCollection Turnovers;
		
		/// <summary>
		/// List of all fouls by player
		/// </summary>
		public StatCollection Fouls;
		
		/// <summary>
		/// List of all steals by player
		/// </summary>
		public StatCollection Steals;
		
		/// <summary>
		/// List of all blocks by player
		/// </summary>
		public StatCollection Blocks;

		/// <summary>
		/// List of all substitutions by player
		/// </summary>
		public StatCollection Substitutions;
		
		/// <summary>
		/// Where the player is on the court
		/// </summary>
		public CourtPosition CurrentCourtPosition;

		/// <summary>
		/// Fires when a shot or free throw is scored.
		/// </summary>
		public event ScoreChangeHandler ScoreChange;
		
		/// <summary>
		/// Fires when any stat is added to the game.
		/// </summary>
		public event StatAddedHandler StatAdded;
		
		/// <summary>
		/// Fires when a stat is removed from the game.
		/// </summary>
		public event StatRemovedHandler StatRemoved;
		#endregion
		
		#region Public Members
		/// <summary>
		/// ID#
		/// </summary>
		public int ID;

		/// <summary>
		/// Player's first name
		/// </summary>
		public string FirstName;

		/// <summary>
		/// Player's last name
		/// </summary>
		public string LastName;
		
		/// <summary>
		/// Player's jersey number
		/// </summary>
		public string JerseyNumber;

		/// <summary>
		/// Collection of all stats by player
		/// </summary>
		public ArrayList AllStats
		{
			// This builds a new list on each call and groups the stats by kind in a fixed order,
			// not by game time. Changing the returned list does not change the player.
			get
			{
				ArrayList tmp = new ArrayList();
				tmp.AddRange(this.Assists);
				tmp.AddRange(this.Fouls);
				tmp.AddRange(this.FreeThrows);
				tmp.AddRange(this.Rebounds);
				tmp.AddRange(this.Shots);
				tmp.AddRange(this.Steals);
				tmp.AddRange(this.Turnovers);
				tmp.AddRange(this.Blocks);
				tmp.AddRange(this.Substitutions);
				
				return tmp;
			}
		}

		/// <summary>
		/// The display name of the player (Formatted)
		/// </summary>
		public string DisplayName
		{
			get
			{
				string strJersey = this.JerseyNumber;
				// A one-character jersey number gets a leading space so that display names line up
				// in a list. For example, "5" becomes " 5 Smith". A null JerseyNumber throws here.
				if(this.JerseyNumber.Length == 1)
					strJersey = " " + strJersey;

				return strJersey + " " + this.LastName;																			
			}
		}

		/// <summary>
		/// Returns the jersey number and last name.
		/// </summary>
		/// <returns>The jersey number and last name</returns>
		public override string ToString()
		{
			return this.JerseyNumber + " " + this.LastName;
		}
		#endregion
		
		#region Constructor
		public override bool Equals(object obj)
		{
			// Null or an object that is not a Player is never equal. Identity is first name, last
			// name and jersey number, and ID is not part of it. GetHashCode is not overridden to
			// match, so hashed collections will not treat equal players as the same key.
			Player player = obj as Player;
			
			if (player != null && player.FirstName == this.FirstName && player.LastName == this.LastName && player.JerseyNumber == this.JerseyNumber)
				return true;
			return false;
		}
		
		/// <summary>
		/// Player constructor
		/// </summary>
		public Player()
		{
			this.Shots = new StatCollection();
			this.FreeThrows = new StatCollection();
			this.Rebounds = new StatCollection();
			this.Assists = new StatCollection();
			this.Turnovers = new StatCollection();
			this.Fouls = new StatCollection();
			this.Steals = new StatCollection();
			this.Blocks = new StatCollection();
			this.Substitutions = new StatCollection();

			// Only shots and free throws are wired to ScoreChange, because they are the only stats
			// that add points.
			this.Shots.ScoreChange += new ScoreChangeHandler(this.Shots_ScoreChange);
			this.FreeThrows.ScoreChange += new ScoreChangeHandler(this.FreeThrows_ScoreChange);

			// Every collection forwards its add and remove events through this player, so a
			// listener only needs to subscribe once per player instead of once per stat list.
			this.Shots.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.FreeThrows.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Rebounds.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Assists.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Turnovers.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Fouls.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Steals.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Blocks.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
			this.Substitutions.StatAdded += new StatAddedHandler(this.Stats_StatAdded);
        
			this.Shots.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.FreeThrows.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Rebounds.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Assists.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Turnovers.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Fouls.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Steals.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Blocks.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
			this.Substitutions.StatRemoved += new StatRemovedHandler(this.Stats_StatRemoved);
		}
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Get a collection of Shot objects taken on a specific period
		/// </summary>
		/// <param name="PeriodNumber">1 to N</param>
		/// <returns>ArrayList of Shot objects</returns>
		public System.Collections.ArrayList GetShotsPerPeriod(int PeriodNumber)
		{
			ArrayList ShotsPerPeriod = new ArrayList();
			foreach(Shot shot in this.Shots)
			{
				if(shot.Period == PeriodNumber)
					ShotsPerPeriod.Add(shot);
			}

			return ShotsPerPeriod;
		}
		#endregion

		#region Shooting Stat Properties
		/// <summary>
		/// Total three pointers made
		/// </summary>
		public int ThreesMade
		{
			get
			{
				int _ThreesMade = 0;
				foreach(Shot shot in this.Shots)
				{
					if(shot.Made && shot.Value == 3)
						_ThreesMade++;
				}
				return _ThreesMade;
			}
		}

		/// <summary>
		/// Total two pointers made
		/// </summary>
		public int TwosMade
		{
			get
			{
				int _TwosMade = 0;
				foreach(Shot shot in this.Shots)
				{
					if(shot.Made && shot.Value == 2)
						_TwosMade++;
				}
				return _TwosMade;
			}
		}

		/// <summary>
		/// Total three pointers attempted
		/// </summary>
		public int ThreesAttempted
		{
			get
			{
				int _ThreesAttempted = 0;
				foreach(Shot shot in this.Shots)
				{
					if(shot.Value == 3)
						_ThreesAttempted++;
				}
				return _ThreesAttempted;
			}
		}

		/// <summary>
		/// Total two pointers attempted
		/// </summary>
		public int TwosAttempted
		{
			get
			{
				int _TwosAttempted = 0;
				foreach(Shot shot in this.Shots)
				{
					if(shot.Value == 2)
						_TwosAttempted++;
				}
				return _TwosAttempted;
			}
		}

		/// <summary>
		/// Total three pointers percent
		/// </summary>
		public decimal ThreesPercent
		{
			get
			{
				decimal _made = 0;
				decimal _missed = 0;

				foreach(Shot shot in this.Shots)
				{
					if(shot.Value == 3)
					{
						if(shot.Made)
							_made++;
						else
							_missed++;
					}
				}

				// With no attempts this returns 0 instead of dividing by zero. The result is a
				// fraction between 0 and 1, not a percentage; for example, 2 made of 5 gives 0.4.
				// The same rule holds for the other percentage properties.
				if(_made + _missed == 0)
					return 0;

				return _made / (_made + _missed);
			}
		}

		/// <summary>
		/// Total two pointers percent
		/// </summary>
		public decimal TwosPercent
		{
			get
			{
				decimal _made = 0;
				decimal _missed = 0;

				foreach(Shot shot in this.Shots)
				{
					if(shot.Value == 2)
					{
						if(shot.Made)
							_made++;
						else
							_missed++;
					}
				}

				if(_made + _missed == 0)
					return 0;

				return _made / (_made + _missed);
			}
		}

		/// <summary>
		/// Total field goals made 
		/// </summary>
		public int FieldGoalsMade
		{
			get
			{
				return this.ThreesMade + this.TwosMade;
			}
		}

		/// <summary>
		/// Total field goals attempted 
		/// </summary>
		public int FieldGoalsAttempted
		{
			get
			{
				return this.ThreesAttempted + this.TwosAttempted;
			}
		}

		/// <summary>
		/// Total field goal percentage 
		/// </summary>
		public decimal FieldGoalPercentage
		{
			get
			{
				decimal _made = 0;
				decimal _missed = 0;

				// This counts every shot of any value, while FieldGoalsAttempted counts only 2-
				// and 3-point shots. The two can disagree if a shot has some other value.
				foreach(Shot shot in this.Shots)
				{
					if(shot.Made)
						_made++;
					else
						_missed++;
				}

				if(_made + _missed == 0)
					return 0;

				return _made / (_made + _missed);
			}
		}

		/// <summary>
		/// Total free throws made
		/// </summary>
		public int FreeThrowsMade
		{
			get
			{
				int _FreeThrowsMade = 0;
				foreach(FreeThrow f in this.FreeThrows)
				{
					if(f.Made)
						_FreeThrowsMade++;
				}
				return _FreeThrowsMade;
			}
		}

		/// <summary>
		/// Total free throws attempted
		/// </summary>
		public int FreeThrowsAttempted
		{
			get
			{
				return this.FreeThrows.Count;
			}
		}

		/// <summary>
		/// Total free throws percentage
		/// </summary>
		public decimal FreeThrowPercentage
		{
			get
			{
				decimal _made = 0;
				decimal _missed = 0;

				foreach(FreeThrow f in this.FreeThrows)
				{
					if(f.Made)
						_made++;
					else
						_missed++;
				}

				if(_made + _missed == 0)
					return 0;

				return _made / (_made + _missed);
			}
		}
		#endregion

		#region Non-Shooting Stat Properties
		/// <summary>
		/// Total assists
		/// </summary>
		public int TotalAssists
		{
			get
			{
				return this.Assists.Count;
			}
		}
		
		/// <summary>
		/// Total fouls
		/// </summary>
		public int TotalFouls
		{
			get
			{
				return this.Fouls.Count;
			}
		}
		
		/// <summary>
		/// Total blocks
		/// </summary>
		public int TotalBlocks
		{
			get
			{
				return this.Blocks.Count;
			}
		}
		
		/// <summary>
		/// Total steals
		/// </summary>
		public int TotalSteals
		{
			get
			{
				return this.Steals.Count;
			}
		}
		
		/// <summary>
		/// Total turnovers
		/// </summary>
		public int TotalTurnovers
		{
			get
			{
				return this.Turnovers.Count;
			}
		}

		/// <summary>
		/// Total offensive rebounds
		/// </summary>
		public int OffensiveRebounds
		{
			get
			{
				int offRebounds = 0;
				foreach(Rebound reb in this.Rebounds)
				{
					if(reb.Offensive)
						offRebounds++;
				}
				return offRebounds;
			}
		}
		
		/// <summary>
		/// Total defensive rebounds
		/// </summary>
		public int DefensiveRebounds
		{
			get
			{
				int defRebounds = 0;
				foreach(Rebound reb in this.Rebounds)
				{
					if(!reb.Offensive)
						defRebounds++;
				}
				return defRebounds;
			}
		}
		
		/// <summary>
		/// Total rebounds
		/// </summary>
		public int TotalRebounds
		{
			get
			{
				return this.Rebounds.Count;
			}
		}

		/// <summary>
		/// Total points.  Must iterate through all 
		/// shots and free throws
		/// </summary>
		public int TotalPoints
		{
			get
			{
				int tempScore = 0;
				// A made shot adds its Value and a made free throw adds 1. For example, two made
				// threes and three made free throws give 9 points.
				foreach(Shot shot in this.Shots)
				{
					if(shot.Made)
						tempScore += shot.Value;
				}
				foreach(FreeThrow freeThrow in this.FreeThrows)
				{
					if(freeThrow.Made)
						tempScore++;
				}
				return tempScore;
			}
		}

		/// <summary>
		/// Total seconds played
		/// </summary>
		public int SecondsPlayed
		{
			get
			{
				int seconds = 0;
				// Each adjacent pair of substitutions is read as an entry followed by an exit.
				// Time is taken to count down within a period, so entry time minus exit time gives
				// the seconds played. For example, in at 600 and out at 420 in the same period
				// gives 180 seconds.
				for( int i = 0; i < this.Substitutions.Count-1; i++)
				{
					Substitution playerOut = (Substitution)this.Substitutions[i];
					Substitution playerIn = (Substitution)this.Substitutions[i+1];
					// A pair that crosses periods, or isn't an entry followed by an exit, adds
					// nothing. This relies on Substitutions being in game order; a list that isn't
					// ordered gives wrong totals.
					if(!playerOut.OutOfGame && playerIn.OutOfGame && playerOut.Period == playerIn.Period )
						seconds += playerOut.Time - playerIn.Time;
				}

				return seconds;
			}
		}

		/// <summary>
		/// Total minutes played
		/// </summary>
		public string GetFormattedMinutesPlayed(int DecimalPlaces)
		{
			double minutes = this.SecondsPlayed/60.0;

			string formatString = "";
			// PadRight on an empty string gives DecimalPlaces zeros, so 2 gives the format "0.00"
			// and 90 seconds reads "1.50". With zero the format is "0.", and a negative value
			// makes PadRight throw.
			formatString = formatString.PadRight(DecimalPlaces, '0');

			return minutes.ToString("0." + formatString);
		}
		#endregion

		#region Events
		private void Shots_ScoreChange(object sender, ScoreChangeEventArgs e)
		{
			this.OnScoreChange(e);

		}

		private void FreeThrows_ScoreChange(object sender, ScoreChangeEventArgs e)
		{
			this.OnScoreChange(e);
		}


		/// <summary>
		/// Player ScoreChange event.  Raised when a player scores 
		/// points via a shot or free throw made.
		/// </summary>
		/// <param name="e">ScoreChangeEventArgs</param>
		protected virtual void OnScoreChange(ScoreChangeEventArgs e)
		{
			if (ScoreChange != null) ScoreChange(this, e);
		}

		/// <summary>
		/// Player StatAdded event.  Raised when any stat is added
		/// to the player.
		/// </summary>
		/// <param name="e">StatAddedEventArgs</param>
		protected virtual void OnStatAdded(StatAddedEventArgs e)
		{
			if (StatAdded != null) StatAdded(this, e);
		}

		/// <summary>
		/// Player StatRemoved event.  Raised when any stat is removed
		/// from the player.
		/// </summary>
		/// <param name="e">StatRemovedEventArgs</param>
		protected virtual void OnStatRemoved(StatRemovedEventArgs e)
		{
			if (StatRemoved != null) StatRemoved(this, e);
		}

		private void Stats_StatAdded(object sender, StatAddedEventArgs e)
		{
			this.OnStatAdded(e);
		}

		private void Stats_StatRemoved(object sender, StatRemovedEventArgs e)
		{
			this.OnStatRemoved(e);
		}
		#endregion

		#region XML
		/// <summary>
		/// Deserializes player from XML
		/// </summary>
		/// <param name="playerXML">XmlElement</param>
		public void DeserializeXML(XmlElement playerXML)
		{
			// The id is parsed with the invariant culture to match ToString on write. A missing
			// attribute makes GetNamedItem return null, and the read then throws.
			this.ID = int.Parse(playerXML.Attributes.GetNamedItem("id").InnerText, CultureInfo.InvariantCulture);
			this.FirstName = playerXML.Attributes.GetNamedItem("firstname").InnerText;
			this.LastName = playerXML.Attributes.GetNamedItem("lastname").InnerText;
			this.JerseyNumber = playerXML.Attributes.GetNamedItem("jerseynumber").InnerText;
			this.CurrentCourtPosition = (Player.CourtPosition)StringToEnum(typeof(Player.CourtPosition), playerXML.Attributes.GetNamedItem("currentcourtposition").InnerText);

			// Stats are gathered into temporary lists first and only added to the collections
			// after every child element has parsed. A bad child therefore throws before any stat
			// reaches the player.
			ArrayList tmpShots = new ArrayList();
			ArrayList tmpFreeThrows = new ArrayList();
			ArrayList tmpRebounds = new ArrayList();
			ArrayList tmpAssists = new ArrayList();
			ArrayList tmpTurnovers = new ArrayList();
			ArrayList tmpFouls = new ArrayList();
			ArrayList tmpSteals = new ArrayList();
			ArrayList tmpBlocks = new ArrayList();
			ArrayList tmpSubstitutions = new ArrayList();

			//Get the children of this node
			foreach(XmlElement subNode in playerXML.ChildNodes)
			{
				//Figure out it's a shot/freethrow/etc
				Stat.StatType sType = (Stat.StatType)StringToEnum(typeof(Stat.StatType), subNode.Attributes.GetNamedItem("type").InnerText);
				// A child whose type attribute names no StatType field makes StringToEnum throw. A
				// child whose type is a valid name but has no case here is skipped without error.
				switch(sType)
				{
					case Stat.StatType.Shot:
					{
						Shot _shot = new Shot();
						_shot.DeserializeXML(subNode);
						tmpShots.Add(_shot);
						break;
					}
					case Stat.StatType.FreeThrow:
					{
						FreeThrow _freeThrow = new FreeThrow();
						_freeThrow.DeserializeXML(subNode);
						tmpFreeThrows.Add(_freeThrow);
						break;
					}
					case Stat.StatType.Rebound:
					{
						Rebound _reb = new Rebound();
						_reb.DeserializeXML(subNode);
						tmpRebounds.Add(_reb);
						break;
					}
					case Stat.StatType.Assist:
					{
						Assist _assist = new Assist();
						_assist.DeserializeXML(subNode);
						tmpAssists.Add(_assist);
						break;
					}
					case Stat.StatType.Turnover:
					{
						Turnover _turnover = new Turnover();
						_turnover.DeserializeXML(subNode);
						tmpTurnovers.Add(_turnover);
						break;
					}
					case Stat.StatType.Foul:
					{
						Foul _foul = new Foul();
						_foul.DeserializeXML(subNode);
						tmpFouls.Add(_foul);
						break;
					}
					case Stat.StatType.Steal:
					{
						Steal _steal = new Steal();
						_steal.DeserializeXML(subNode);
						tmpSteals.Add(_steal);
						break;
					}
					case Stat.StatType.Block:
					{
						Block _block = new Block();
						_block.DeserializeXML(subNode);
						tmpBlocks.Add(_block);
						break;
					}
					case Stat.StatType.Substitution:
					{
						Substitution _sub = new Substitution();
						_sub.DeserializeXML(subNode);
						tmpSubstitutions.Add(_sub);
						break;
					}
				}
			}
			// The AddRange calls go through the collections that the constructor hooked up, so
			// loading can fire the player's stat events. Calling this on a player that already has
			// stats appends to them and does not replace them.
			this.Shots.AddRange(tmpShots);
			this.FreeThrows.AddRange(tmpFreeThrows);
			this.Rebounds.AddRange(tmpRebounds);
			this.Assists.AddRange(tmpAssists);
			this.Turnovers.AddRange(tmpTurnovers);
			this.Fouls.AddRange(tmpFouls);
			this.Steals.AddRange(tmpSteals);
			this.Blocks.AddRange(tmpBlocks);
			this.Substitutions.AddRange(tmpSubstitutions);
		}

		private object StringToEnum(Type t, string Value)
		{
			// The match on field names is exact and case-sensitive, so it accepts only the names
			// that the enum's ToString writes. For enum types, GetFields returns the static
			// members and the instance value__ field. A value equal to "value__" would make
			// GetValue(null) fail.
			foreach(System.Reflection.FieldInfo _field in t.GetFields())
			{
				if(_field.Name == Value)
					return _field.GetValue(null);
			}
			throw new Exception("Can not convert " + Value + " to " + t.ToString());
		}
		
		/// <summary>
		/// Serializes player to XML
		/// </summary>
		/// <param name="dom">XmlDocument</param>
		/// <param name="IncludeStats">Include player's stats?</param>
		/// <returns>XmlElement</returns>
		public XmlElement SerializeXML(XmlDocument dom, bool IncludeStats)
		{
			XmlElement _playerElement = dom.CreateElement("player");
			_playerElement.SetAttribute("id", this.ID.ToString());
			_playerElement.SetAttribute("firstname", this.FirstName);
			_playerElement.SetAttribute("lastname", this.LastName);
			_playerElement.SetAttribute("jerseynumber", this.JerseyNumber);
			// The court position is written as the enum name so that StringToEnum can read it back
			// by exact field name.
			_playerElement.SetAttribute("currentcourtposition", this.CurrentCourtPosition.ToString());

			// When IncludeStats is false, only the player's identity attributes are written.
			// Deserializing that element gives a player with no stats.
			if(IncludeStats)
			{
				foreach(Shot shot in this.Shots)
				{
					_playerElement.AppendChild(shot.SerializeXML(dom));
				}
				foreach(FreeThrow _freeThrow in this.FreeThrows)
				{
					_playerElement.AppendChild(_freeThrow.SerializeXML(dom));
				}
				foreach(Rebound _rebound in this.Rebounds)
				{
					_playerElement.AppendChild(_rebound.SerializeXML(dom));
				}
				foreach(Assist _assist in this.Assists)
				{
					_playerElement.AppendChild(_assist.SerializeXML(dom));
				}
				foreach(Turnover _turnover in this.Turnovers)
				{
					_playerElement.AppendChild(_turnover.SerializeXML(dom));
				}
				foreach(Foul _foul in this.Fouls)
				{
					_playerElement.AppendChild(_foul.SerializeXML(dom));
				}
				foreach(Steal _steal in this.Steals)
				{
					_playerElement.AppendChild(_steal.SerializeXML(dom));
				}
				foreach(Block _block in this.Blocks)
				{
					_playerElement.AppendChild(_block.SerializeXML(dom));
				}
				foreach(Substitution _sub in this.Substitutions)
				{
					_playerElement.AppendChild(_sub.SerializeXML(dom));
				}
			}
			return _playerElement;
		}
		#endregion
		#region IComparable Members
		
		/// <summary>
		///  Compare two players by jersey number.
		/// </summary>
		/// <param name="obj">Player object to compare to</param>
		/// <returns></returns>
		public Int32 CompareTo(object obj)
		{
			if(obj == null)
				return 1;

			Swoosh.Player p = obj as Player;
			if(p == null)
				throw new ArgumentException("Can only compare Players");

			// Jersey numbers are stored as strings but compared as integers, so "9" sorts before
			// "10". A jersey number that is not an integer, such as "00A", makes Parse throw while
			// sorting.
			return Int32.Parse(this.JerseyNumber, CultureInfo.InvariantCulture).CompareTo(Int32.Parse(p.JerseyNumber, CultureInfo.InvariantCulture));
		}

		#endregion
	}
}
