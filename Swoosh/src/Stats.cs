/*
 * Defines the events that can be recorded in a game and the list that stores them. Stat holds the
 * period and time and writes them as attributes of a stat element. Each subclass sets
 * CurrentStatType in its constructor, and any subclass with data of its own adds one child
 * element, which its DeserializeXML reads back from FirstChild. StatCollection is an ArrayList
 * whose Add and Remove also raise StatAdded and StatRemoved, plus ScoreChange for made shots and
 * made free throws.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Globalization;

namespace Swoosh
{
	public class Stat
	{
		#region ' Fields, Constructors, Enums '

		/// <summary>
		/// ID is neither written nor read by the XML methods below.
		/// </summary>
		public int ID;
		public int Time;
		public int Period;

		/// <summary>
		/// Set by each subclass constructor and read by StatCollection to pick the cast and the
		/// events, so it must match the object's real class.
		/// </summary>
		public StatType CurrentStatType;

		#region ' Constructors '

		#endregion ' Constructors '

		#region ' Enums '

		public enum StatType 
		{
			Shot,
			Rebound,
			Assist,
			Turnover,
			FreeThrow,
			Foul,
			Steal,
			Block,
			Substitution,
		}
		#endregion ' Enums '

		#endregion ' Fields, Constructors, Enums '

		#region ' XML Methods '
		public virtual XmlElement SerializeXML(XmlDocument dom)
		{
			XmlElement statElement = dom.CreateElement("stat");
			
			// The type is written as the enum member's name. Subclasses call this method first and
			// then append their own child element.
			statElement.SetAttribute("type", this.CurrentStatType.ToString());

			statElement.SetAttribute("period", this.Period.ToString());
			statElement.SetAttribute("time", this.Time.ToString());

			return statElement;
		}

		public virtual void DeserializeXML(XmlElement statElement)
		{
			// Reads period and time only. The type attribute is not read, so the caller must
			// already have created the matching subclass. A missing attribute makes GetNamedItem
			// return null, and the read then throws NullReferenceException.
			this.Period = Int32.Parse(statElement.Attributes.GetNamedItem("period").InnerText, CultureInfo.InvariantCulture);
			this.Time = Int32.Parse(statElement.Attributes.GetNamedItem("time").InnerText, CultureInfo.InvariantCulture);
		}
		#endregion ' XML Methods '
	}

	public class Shot : Stat
	{
		#region ' Fields '

		public float X;
		public float Y;

		public bool Made;
		public int Value;
		public Image Graphic;

		#region ' Constructors '

		public Shot()
		{
			this.CurrentStatType = StatType.Shot;
		}
		#endregion ' Constructors '

		#endregion ' Fields '

		#region ' XML Methods '
		public override void DeserializeXML(XmlElement statElement)
		{
			base.DeserializeXML(statElement);
			// Reads from the stat element's first child, which SerializeXML makes the shot
			// element. Made is written by bool.ToString as True or False, which Boolean.Parse
			// accepts.
			this.Made = Boolean.Parse(statElement.FirstChild.Attributes.GetNamedItem("made").InnerText);
			this.Value = int.Parse(statElement.FirstChild.Attributes.GetNamedItem("value").InnerText, CultureInfo.InvariantCulture);
			// The coordinates use the invariant culture, so a decimal point written under one
			// culture parses under another. Graphic is neither written nor read.
			this.X = float.Parse(statElement.FirstChild.Attributes.GetNamedItem("x").InnerText, CultureInfo.InvariantCulture);
			this.Y = float.Parse(statElement.FirstChild.Attributes.GetNamedItem("y").InnerText, CultureInfo.InvariantCulture);
		}

		public override XmlElement SerializeXML(XmlDocument dom)
		{
			XmlElement statElement = base.SerializeXML(dom);

			XmlElement shotElement = dom.CreateElement("shot");

			shotElement.SetAttribute("x", this.X.ToString(CultureInfo.InvariantCulture));
			shotElement.SetAttribute("y", this.Y.ToString(CultureInfo.InvariantCulture));
			shotElement.SetAttribute("made", this.Made.ToString());
			shotElement.SetAttribute("value", this.Value.ToString(CultureInfo.InvariantCulture));

			statElement.AppendChild(shotElement);

			return statElement;
		}
		#endregion ' XML Methods '
	}

	public class Rebound : Stat
	{
		#region ' Fields '

		public bool Offensive;

		#region ' Constructors '

		public Rebound()
		{
			this.CurrentStatType = StatType.Rebound;
		}
		#endregion ' Constructors '

		#endregion ' Fields '

		#region ' XML Methods '
		public override XmlElement SerializeXML(XmlDocument dom)
		{
			XmlElement statElement = base.SerializeXML(dom);

			XmlElement reboundElement = dom.CreateElement("rebound");

			reboundElement.SetAttribute("offensive", this.Offensive.ToString());

			statElement.AppendChild(reboundElement);

			return statElement;
		}

		public override void DeserializeXML(XmlElement statElement)
		{
			base.DeserializeXML(statElement);
			// Offensive comes from the rebound element, which must be the first child of the stat
			// element.
			this.Offensive = Boolean.Parse(statElement.FirstChild.Attributes.GetNamedItem("offensive").InnerText);
		}
		#endregion ' XML Methods '
	}

	/// <summary>
	/// Has no data of its own, so the inherited XML methods write and read only type, period and
	/// time.
	/// </summary>
	public class Assist : Stat
	{
		#region ' Fields '
		
		#region ' Constructors '

		public Assist()
		{
			this.CurrentStatType = StatType.Assist;
		}
		#endregion ' Constructors '

		#endregion ' Fields '
	}

	public class Block : Stat
	{
		#region ' Fields '

		#region ' Constructors '

		public Block()
		{
			this.CurrentStatType = StatType.Block;
		}
		#endregion ' Constructors '

		#endregion ' Fields '
	}

	public class Turnover : Stat
	{
		#region ' Fields '

		#region ' Constructors '

		public Turnover()
		{
			this.CurrentStatType = StatType.Turnover;
		}
		#endregion ' Constructors '

		#endregion ' Fields '
	}

	public class FreeThrow : Stat
	{
		#region ' Fields '

		public bool Made;

		#region ' Constructors '

		public FreeThrow()
		{
			this.CurrentStatType = StatType.FreeThrow;
		}
		#endregion ' Constructors '

		#endregion ' Fields '

		#region ' XML Methods '
		public override XmlElement SerializeXML(XmlDocument dom)
		{
			XmlElement statElement = base.SerializeXML(dom);

			XmlElement freeThrowElement = dom.CreateElement("freethrow");

			freeThrowElement.SetAttribute("made", this.Made.ToString());

			statElement.AppendChild(freeThrowElement);

			return statElement;
		}

		public override void DeserializeXML(XmlElement statElement)
		{
			base.DeserializeXML(statElement);
			// Made is the field StatCollection checks when deciding whether to raise ScoreChange.
			this.Made = Boolean.Parse(statElement.FirstChild.Attributes.GetNamedItem("made").InnerText);
		}
		#endregion ' XML Methods '
	}

	public class Foul : Stat
	{
		#region ' Fields '
		#region ' Constructors '

		public Foul()
		{
			this.CurrentStatType = StatType.Foul;
		}
		#endregion ' Constructors '

		#endregion ' Fields '
	}

	public class Steal : Stat
	{
		#region ' Fields '

		#region ' Constructors '

		public Steal()
		{
			this.CurrentStatType = StatType.Steal;
		}
		#endregion ' Constructors '

		#endregion ' Fields '
	}

	public class Substitution : Stat
	{
		#region ' Fields '
		
		/// <summary>
		/// StatCollection.Add stores substitutions without raising any event, though Remove still
		/// raises StatRemoved for them.
		/// </summary>
		public bool OutOfGame;

		#region ' Constructors '

		public Substitution()
		{
			this.CurrentStatType = StatType.Substitution;
		}
		#endregion ' Constructors '

		#endregion ' Fields '

		#region ' XML Methods '
		public override XmlElement SerializeXML(XmlDocument dom)
		{
			XmlElement statElement = base.SerializeXML(dom);

			XmlElement subElement = dom.CreateElement("substitution");

			subElement.SetAttribute("outofgame", this.OutOfGame.ToString());

			statElement.AppendChild(subElement);

			return statElement;
		}

		public override void DeserializeXML(XmlElement statElement)
		{
			base.DeserializeXML(statElement);
			this.OutOfGame = Boolean.Parse(statElement.FirstChild.Attributes.GetNamedItem("outofgame").InnerText);
		}
		#endregion ' XML Methods '
	}

	/// <summary>
	/// Carries no data, so listeners must read the score themselves.
	/// </summary>
	public class ScoreChangeEventArgs : EventArgs
	{
	}

	public class StatAddedEventArgs : EventArgs
	{
		public Stat LastStat;
	}

	public class StatRemovedEventArgs : EventArgs
	{
		public Stat LastStat;
	}

	/// <summary>
	/// Only Add and Remove are overridden, so other ArrayList members such as Insert, RemoveAt or
	/// Clear change the list without raising these events.
	/// </summary>
	public class StatCollection : ArrayList
	{
		public event ScoreChangeHandler ScoreChange;
		public event StatAddedHandler StatAdded;
		public event StatRemovedHandler StatRemoved;

		public override void Remove(object obj)
		{
			// The item is removed before the events fire, so listeners already see the list
			// without it. StatRemoved fires for every stat type, even when obj was not in the
			// list, because ArrayList.Remove then does nothing. obj must be a Stat, or the cast
			// throws after the removal.
			base.Remove (obj);

			Stat stat = (Stat)obj;
			
			StatRemovedEventArgs e = new StatRemovedEventArgs();
			e.LastStat = stat;
			OnStatRemoved(e);

			switch (stat.CurrentStatType)
			{
				case Stat.StatType.Shot:
					// These casts rely on CurrentStatType matching the real class, which each
					// subclass constructor sets.
					Shot s = (Shot)stat;
					if (s.Made) OnScoreChange(new ScoreChangeEventArgs());
					break;
				case Stat.StatType.FreeThrow:
					FreeThrow f = (FreeThrow)stat;
					if (f.Made) OnScoreChange(new ScoreChangeEventArgs());
					break;
				default:
					break;
			}
		}
		public override int Add(object value)
		{
			// Returns the index from ArrayList.Add. Substitutions are stored but return before any
			// event. For other stats, StatAdded fires first and then ScoreChange if the stat is a
			// made shot or a made free throw, and the new stat is already in the list when both
			// fire.
			int index = base.Add (value);

			Stat stat = (Stat)value;
			
			if (stat.CurrentStatType == Stat.StatType.Substitution) return index;

			StatAddedEventArgs e = new StatAddedEventArgs();
			e.LastStat = stat;

			OnStatAdded(e);

			switch (stat.CurrentStatType)
			{
				case Stat.StatType.Shot:
					Shot s = (Shot)stat;
					if (s.Made) OnScoreChange(new ScoreChangeEventArgs());
					break;
				case Stat.StatType.FreeThrow:
					FreeThrow f = (FreeThrow)stat;
					if (f.Made) OnScoreChange(new ScoreChangeEventArgs());
					break;
				default:
					break;
			}
			
			return index;
		}
		
		protected virtual void OnScoreChange(ScoreChangeEventArgs e)
		{
			// The null check is needed because an event with no subscribers is null, and invoking
			// it would throw NullReferenceException.
			if (ScoreChange != null) ScoreChange(this, e);
		}

		protected virtual void OnStatAdded(StatAddedEventArgs e)
		{
			if (StatAdded != null) StatAdded(this, e);
		}

		protected virtual void OnStatRemoved(StatRemovedEventArgs e)
		{
			if (StatRemoved != null) StatRemoved(this, e);
		}
	}
}
