/*
 * Holds a game's two teams, period settings and clock position, and saves them to or loads them
 * from an XML file. Save builds a game element carrying these values as attributes, followed by
 * the home and then the visiting team element. Open reads the same shape back through
 * DeserializeXML. Each team writes and reads its own part of the XML.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;

namespace Swoosh
{
	public class Game
	{
        public Team HomeTeam;
        public Team VisitingTeam;
        public int NumberOfPeriods;
        public int PeriodLength;
        public int OverTimePeriodLength;
        /// <summary>
        /// Defaults to the moment the game object is created, until a file supplies another value.
        /// </summary>
        public DateTime StartDateTime = System.DateTime.Now;
        public int CurrentPeriod;
        public int CurrentTime;

        public Game()
        {
            HomeTeam = new Team();
            VisitingTeam = new Team();
            // A new game starts in the first period.
            CurrentPeriod = 1;
        }

        public void DeserializeXML(XmlDocument dom)
        {
            XmlNode game;

            // Expects the document's first child to be the game element, as Save writes it.
            game = dom.FirstChild;

            // Every attribute read this way is required; GetNamedItem returns null for a missing
            // one, and the call fails here.
            NumberOfPeriods = Int32.Parse(game.Attributes.GetNamedItem("numberofperiods").InnerText,System.Globalization.CultureInfo.InvariantCulture);
            PeriodLength = Int32.Parse(game.Attributes.GetNamedItem("periodlength").InnerText,System.Globalization.CultureInfo.InvariantCulture);
            XmlNode node = game.Attributes.GetNamedItem("overtimeperiodlength");
            // Files without an overtime length use the regular period length.
            if (node == null)
                OverTimePeriodLength = PeriodLength;
            else
                OverTimePeriodLength = Int32.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
	            
            StartDateTime = DateTime.Parse(game.Attributes.GetNamedItem("startdatetime").InnerText,System.Globalization.CultureInfo.InvariantCulture);
            CurrentPeriod = Int32.Parse(game.Attributes.GetNamedItem("currentperiod").InnerText,System.Globalization.CultureInfo.InvariantCulture);
            CurrentTime = Int32.Parse(game.Attributes.GetNamedItem("currenttime").InnerText,System.Globalization.CultureInfo.InvariantCulture);

            // Each team element is deep-copied into a document of its own so the team sees it as
            // the root. The home team is the first child and the visiting team the one after it,
            // matching the order SerializeXML writes.
            XmlDocument teamDom = new XmlDocument();
            XmlNode teamNode = teamDom.ImportNode(dom.FirstChild.FirstChild, true);
            teamDom.AppendChild(teamNode);

            HomeTeam.DeserializeXml(teamDom);

            XmlDocument visitingTeamDom = new XmlDocument();
            XmlNode visitingTeamNode = visitingTeamDom.ImportNode(dom.FirstChild.FirstChild.NextSibling, true);
            visitingTeamDom.AppendChild(visitingTeamNode);

            VisitingTeam.DeserializeXml(visitingTeamDom);
        }

        /// <summary>
        /// Returns the largest id among all stat elements, or 0 when there are none; each id must
        /// parse as an integer.
        /// </summary>
        private int GetHighestStatID(XmlDocument dom)
        {
            int highestID = 0;
            XmlNodeList stats;
            stats = dom.GetElementsByTagName("stat");
            foreach(XmlElement element in stats)
            {
                if (Int32.Parse(element.GetAttribute("id"),System.Globalization.CultureInfo.InvariantCulture) > highestID)
                    highestID = Int32.Parse(element.GetAttribute("id"),System.Globalization.CultureInfo.InvariantCulture);
            }
            return highestID;
        }

        public void Open(string FileName)
        {
            XmlDocument dom = new XmlDocument();
            // With no resolver, external resources such as DTDs that the file refers to are not
            // fetched.
            dom.XmlResolver = null;
            dom.Load(FileName);

            this.DeserializeXML(dom);
        }

        public XmlElement SerializeXML(XmlDocument dom)
        {
            XmlElement game;

            game = dom.CreateElement("game");
            game.SetAttribute("numberofperiods",this.NumberOfPeriods.ToString());
            game.SetAttribute("periodlength",this.PeriodLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
            game.SetAttribute("overtimeperiodlength",this.OverTimePeriodLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Seven fraction digits keep the value to the tick, and the invariant culture lets
            // DateTime.Parse read it back in any locale.
            game.SetAttribute("startdatetime",this.StartDateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.CultureInfo.InvariantCulture));
            game.SetAttribute("currentperiod",this.CurrentPeriod.ToString(System.Globalization.CultureInfo.InvariantCulture));
            game.SetAttribute("currenttime",this.CurrentTime.ToString(System.Globalization.CultureInfo.InvariantCulture));

            game.AppendChild(HomeTeam.SerializeXML(dom, true));
            game.AppendChild(VisitingTeam.SerializeXML(dom, true));

            return game;
        }

        /// <summary>
        /// Writes a new file that holds only the game element and its teams.
        /// </summary>
        public void Save(string FileName)
        {
            XmlDocument dom = new XmlDocument();
            XmlElement game = this.SerializeXML(dom);
            dom.AppendChild(game);
            dom.Save(FileName);
        }
	}
}
