/*
 * Shows one player's statistics on a two-tab Windows CE form. The Shot Chart tab holds a court
 * drawing and labels for shooting, rebounding and other totals, and the All Stats tab lists each
 * recorded stat. The constructor builds the controls, puts a Court control inside the panel, then
 * calls LoadStats, which fills every label from Player properties and rebuilds the list. LoadStats
 * writes each row's hash code into the matching Stat's ID, so the Delete menu can map the selected
 * row back to its Stat, remove it from the player and reload. Delete is enabled only while the All
 * Stats tab is showing and exactly one row is selected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Swoosh.PPC
{
	/// <summary>
	/// This form displays all stats for a player
	/// </summary>
	public class frmPlayerStats : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel pnlCourt;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabShotChart;
        private System.Windows.Forms.TabPage tabAllStats;
        private System.Windows.Forms.ListView lvwStats;
        private System.Windows.Forms.Label lbl3M;
        private System.Windows.Forms.Label lbl2M;
        private System.Windows.Forms.Label lbl3A;
        private System.Windows.Forms.Label lbl2A;
        private System.Windows.Forms.Label lbl3P;
        private System.Windows.Forms.Label lbl2P;
        private System.Windows.Forms.Label lblTP;
        private System.Windows.Forms.Label lblOR;
        private System.Windows.Forms.Label lblDR;
        private System.Windows.Forms.Label lblAssist;
        private System.Windows.Forms.Label lblSteal;
        private System.Windows.Forms.Label lblTurnover;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lblM;
        private System.Windows.Forms.Label lblA;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lblFT;
        private System.Windows.Forms.Label lblFG;
        private System.Windows.Forms.Label lblOReb;
        private System.Windows.Forms.Label lblDReb;
        private System.Windows.Forms.Label lblAlabel;
        private System.Windows.Forms.Label lblS;
        private System.Windows.Forms.Label lblTO;
        private System.Windows.Forms.Label lblBlk;
        private System.Windows.Forms.Label lblTotalPoints;
        private System.Windows.Forms.Label lblTotReb;
        private System.Windows.Forms.Label lblTotR;
        private System.Windows.Forms.Label lblBlock;
        private System.Windows.Forms.Label lblFTP;
        private System.Windows.Forms.Label lblFGP;
        private System.Windows.Forms.Label lblFTA;
        private System.Windows.Forms.Label lblFGA;
        private System.Windows.Forms.Label lblFTM;
        private System.Windows.Forms.Label lblFGM;
        private System.Windows.Forms.ColumnHeader chPeriod;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chStat;
        private System.Windows.Forms.ColumnHeader chDetails;
        private System.Windows.Forms.MainMenu mnuMain;
        private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.Label lblFoul;
        private System.Windows.Forms.Label lblF;
        private System.Windows.Forms.Label lblPlayer;

        /// <summary>
        /// Whether or not a stat was deleted
        /// </summary>
        public bool StatDeleted;
        /// <summary>
        /// Holds a reference to the Court control
        /// </summary>
        private Court mCourt;
        /// <summary>
        /// Holds a reference to the player whose stats will be shown
        /// </summary>
        private Player mPlayer;

        public frmPlayerStats(Player player)
		{
			try
			{
                // StatDeleted is set to true only in mnuDelete_Click after a confirmed removal, so
                // it stays false if the user never deletes anything.
                StatDeleted=false;
				
				// The controls are created here, so this call must come before any of the sizing
				// lines below. Without it they would throw a NullReferenceException, which the
				// catch would report.
				InitializeComponent();

                // Resize the tab control and the stats list view
                tabMain.Width = this.Width;
                // The list and tab control take the form's width, so the layout follows the screen
                // instead of the designer's fixed 240 and 232 pixels.
                lvwStats.Width = this.Width;
                this.Text = clsApp.AppTitle;

                // Set up the player instance
                mPlayer = player;

                // Set up the court control
                pnlCourt.Width = this.Width;
                // The panel is widened before the court is sized, so the court's size comes from
                // the panel's new client area.
                pnlCourt.Left = this.Left;
                mCourt = new Court(0,0);
                mCourt.Location = new Point(pnlCourt.ClientRectangle.Left, pnlCourt.ClientRectangle.Top);
                // The court is 10 pixels smaller than the panel's client area in each direction.
                // For example, a 240 by 144 client area gives a 230 by 134 court.
                mCourt.Size = new Size(pnlCourt.ClientRectangle.Width-10, pnlCourt.ClientRectangle.Height-10);
                mCourt.MouseUpDisabled = true;
                pnlCourt.Controls.Add(mCourt);

                // Load the stats on the screen
                LoadStats();
			}
			catch(Exception ex)
			{
				// A failure anywhere in setup only shows a message, so the form still opens but
				// may be partly filled.
				clsApp.MsgOKOnly(ex.Message);
			}
		}

        /// <summary>
        /// Populates all totals and controls with player data
        /// </summary>
        private void LoadStats()
        {
            // Load shots on the shot chart
            mCourt.DrawShots(mPlayer.Shots, Court.DrawOptions.Last10);

            // Load the player
            lblPlayer.Text = mPlayer.JerseyNumber + " - " + mPlayer.FirstName + " " + mPlayer.LastName;

            // Load shooting statistics
            lbl3M.Text = mPlayer.ThreesMade.ToString();
            // Counts are shown with ToString, and percentages go through clsApp.FormatPercent.
            lbl3A.Text = mPlayer.ThreesAttempted.ToString();
            lbl3P.Text = clsApp.FormatPercent(mPlayer.ThreesPercent);
            lbl2M.Text = mPlayer.TwosMade.ToString();
            lbl2A.Text = mPlayer.TwosAttempted.ToString();
            lbl2P.Text = clsApp.FormatPercent(mPlayer.TwosPercent);
            lblFGM.Text = mPlayer.FieldGoalsMade.ToString();
            lblFGA.Text = mPlayer.FieldGoalsAttempted.ToString();
            lblFGP.Text = clsApp.FormatPercent(mPlayer.FieldGoalPercentage);
            lblFTM.Text = mPlayer.FreeThrowsMade.ToString();
            lblFTA.Text = mPlayer.FreeThrowsAttempted.ToString();
            lblFTP.Text = clsApp.FormatPercent(mPlayer.FreeThrowPercentage);

            // Load rebounding stats
            lblOR.Text = mPlayer.OffensiveRebounds.ToString();
            lblDR.Text = mPlayer.DefensiveRebounds.ToString();
            // Total rebounds come straight from the Player and are not added up from the two
            // labels above.
            lblTotR.Text = mPlayer.TotalRebounds.ToString();

            // Load other stats
            lblTP.Text = mPlayer.TotalPoints.ToString();
            lblAssist.Text = mPlayer.TotalAssists.ToString();
            lblSteal.Text = mPlayer.TotalSteals.ToString();
            lblTurnover.Text = mPlayer.TotalTurnovers.ToString();
            lblBlock.Text = mPlayer.TotalBlocks.ToString();
            lblFoul.Text = mPlayer.TotalFouls.ToString();

            // Load all stats into the list
            lvwStats.BeginUpdate();
            // LoadStats runs again after every deletion, so the old rows must be cleared or every
            // stat would show twice.
            lvwStats.Items.Clear();
            // Rows appear in the same order as AllStats.
            ArrayList allStats = mPlayer.AllStats;
            foreach (Stat s in allStats)
            {
                ListViewItem item = new ListViewItem();
                // The first three columns are period, formatted clock time and stat type. Details
                // is filled only by the switch below.
                item.Text = s.Period.ToString();
                item.SubItems.Add(clsApp.FormatClock(s.Time));
                item.SubItems.Add(s.CurrentStatType.ToString());

                // result is only assigned and read in the Shot case.
                string result;
                // Only free throws, rebounds and shots get a Details cell. Every other type leaves
                // that column blank.
                switch (s.CurrentStatType)
                {
                    case Stat.StatType.FreeThrow:
                        // Each cast relies on CurrentStatType matching the object's real class. A
                        // mismatch throws InvalidCastException, which escapes to the caller's
                        // catch.
                        FreeThrow ft = (FreeThrow)s;
                        if (ft.Made) item.SubItems.Add("Made");
                        else item.SubItems.Add("Miss");
                        break;
                    case Stat.StatType.Rebound:
                        Rebound reb = (Rebound)s;
                        if (reb.Offensive) item.SubItems.Add("Offensive");
                        else item.SubItems.Add("Defensive");
                        break;
                    case Stat.StatType.Shot:
                        Shot sh = (Shot)s;
                        // A made three gives "Made 3", and a missed two gives "Miss 2". Any other
                        // Value leaves "Made " or "Miss " with only the trailing space.
                        if (sh.Made) result = "Made ";
                        else result = "Miss ";
                        if (sh.Value == 3) result = result + "3";
                        else if (sh.Value == 2) result = result + "2";
                        item.SubItems.Add(result);
                        break;
                }
                // The Stat's ID is overwritten on every reload with its row's hash code.
                // mnuDelete_Click compares the selected row's hash code against it to find the
                // Stat.
                s.ID = item.GetHashCode();
                lvwStats.Items.Add(item);
            }
            lvwStats.EndUpdate();
        }

        /// <summary>
        /// Aligns the stats on the page after resizing
        /// </summary>
        private void AlignLabels()
        {
            // Each column's Left is set from the previous column's Right. For example, with the
            // form at Left 0, lblM spans 0 to 16, so the 3 column starts at 16, and the 16-wide
            // lbl3 puts the 2 column at 32. Values within a column share their header's Left.
            lblPlayer.Left = this.Left;
            lblPlayer.Top = this.Top;
            lblM.Left = lblPlayer.Left;
            lblA.Left = lblPlayer.Left;
            lblPercent.Left = lblPlayer.Left;
            lblTotalPoints.Left = lblPlayer.Left;
            lbl3.Left = lblM.Right;
            lbl3M.Left = lbl3.Left;
            lbl3A.Left = lbl3.Left;
            lbl3P.Left = lbl3.Left;
            lblTP.Left = lbl3.Left;
            lbl2.Left = lbl3.Right;
            lbl2M.Left = lbl2.Left;
            lbl2A.Left = lbl2.Left;
            lbl2P.Left = lbl2.Left;
            lblFG.Left = lbl2.Right;
            lblFT.Left = lblFG.Right;
            lblOReb.Left = lblFT.Right;
            lblDReb.Left = lblOReb.Left;
            lblTotReb.Left = lblOReb.Left;
            lblOR.Left = lblOReb.Right;
            lblDR.Left = lblOR.Left;
            lblTotR.Left = lblOR.Left;
            lblFoul.Left = lblOR.Left;
            lblAlabel.Left = lblOR.Right;
            lblS.Left = lblAlabel.Left;
            lblTO.Left = lblAlabel.Left;
            lblBlk.Left = lblAlabel.Left;
            lblAssist.Left = lblAlabel.Right;
            lblSteal.Left = lblAssist.Left;
            lblTurnover.Left = lblAssist.Left;
            lblBlock.Left = lblAssist.Left;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Nothing is released here beyond what the base form disposes.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.lblPlayer = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lblM = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lblFT = new System.Windows.Forms.Label();
            this.lblFG = new System.Windows.Forms.Label();
            this.lblOReb = new System.Windows.Forms.Label();
            this.lblDReb = new System.Windows.Forms.Label();
            this.lblTotReb = new System.Windows.Forms.Label();
            this.lblAlabel = new System.Windows.Forms.Label();
            this.lblS = new System.Windows.Forms.Label();
            this.lblTO = new System.Windows.Forms.Label();
            this.lblBlk = new System.Windows.Forms.Label();
            this.lblTotalPoints = new System.Windows.Forms.Label();
            this.pnlCourt = new System.Windows.Forms.Panel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabShotChart = new System.Windows.Forms.TabPage();
            this.lblFTP = new System.Windows.Forms.Label();
            this.lblFGP = new System.Windows.Forms.Label();
            this.lblFTA = new System.Windows.Forms.Label();
            this.lblFGA = new System.Windows.Forms.Label();
            this.lblFTM = new System.Windows.Forms.Label();
            this.lblBlock = new System.Windows.Forms.Label();
            this.lblTurnover = new System.Windows.Forms.Label();
            this.lblSteal = new System.Windows.Forms.Label();
            this.lblAssist = new System.Windows.Forms.Label();
            this.lblTotR = new System.Windows.Forms.Label();
            this.lblDR = new System.Windows.Forms.Label();
            this.lblOR = new System.Windows.Forms.Label();
            this.lblTP = new System.Windows.Forms.Label();
            this.lbl2P = new System.Windows.Forms.Label();
            this.lbl3P = new System.Windows.Forms.Label();
            this.lbl2A = new System.Windows.Forms.Label();
            this.lbl3A = new System.Windows.Forms.Label();
            this.lblFGM = new System.Windows.Forms.Label();
            this.lbl2M = new System.Windows.Forms.Label();
            this.lbl3M = new System.Windows.Forms.Label();
            this.tabAllStats = new System.Windows.Forms.TabPage();
            this.lvwStats = new System.Windows.Forms.ListView();
            this.chPeriod = new System.Windows.Forms.ColumnHeader();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chStat = new System.Windows.Forms.ColumnHeader();
            this.chDetails = new System.Windows.Forms.ColumnHeader();
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.lblFoul = new System.Windows.Forms.Label();
            this.lblF = new System.Windows.Forms.Label();
            // 
            // lblPlayer
            // 
            this.lblPlayer.Location = new System.Drawing.Point(4, 8);
            this.lblPlayer.Size = new System.Drawing.Size(172, 16);
            this.lblPlayer.Text = "Player Name and Number";
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(24, 24);
            this.lbl3.Size = new System.Drawing.Size(16, 20);
            this.lbl3.Text = "3";
            // 
            // lblM
            // 
            this.lblM.Location = new System.Drawing.Point(8, 40);
            this.lblM.Size = new System.Drawing.Size(16, 16);
            this.lblM.Text = "M";
            // 
            // lblA
            // 
            this.lblA.Location = new System.Drawing.Point(8, 56);
            this.lblA.Size = new System.Drawing.Size(24, 16);
            this.lblA.Text = "A";
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(8, 72);
            this.lblPercent.Size = new System.Drawing.Size(16, 20);
            this.lblPercent.Text = "%";
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(48, 24);
            this.lbl2.Size = new System.Drawing.Size(16, 20);
            this.lbl2.Text = "2";
            // 
            // lblFT
            // 
            this.lblFT.Location = new System.Drawing.Point(96, 24);
            this.lblFT.Size = new System.Drawing.Size(24, 20);
            this.lblFT.Text = "FT";
            // 
            // lblFG
            // 
            this.lblFG.Location = new System.Drawing.Point(72, 24);
            this.lblFG.Size = new System.Drawing.Size(20, 20);
            this.lblFG.Text = "FG";
            // 
            // lblOReb
            // 
            this.lblOReb.Location = new System.Drawing.Point(128, 24);
            this.lblOReb.Size = new System.Drawing.Size(24, 16);
            this.lblOReb.Text = "OR";
            // 
            // lblDReb
            // 
            this.lblDReb.Location = new System.Drawing.Point(128, 40);
            this.lblDReb.Size = new System.Drawing.Size(24, 16);
            this.lblDReb.Text = "DR";
            // 
            // lblTotReb
            // 
            this.lblTotReb.Location = new System.Drawing.Point(120, 56);
            this.lblTotReb.Size = new System.Drawing.Size(32, 16);
            this.lblTotReb.Text = "TotR";
            // 
            // lblAlabel
            // 
            this.lblAlabel.Location = new System.Drawing.Point(192, 24);
            this.lblAlabel.Size = new System.Drawing.Size(24, 16);
            this.lblAlabel.Text = "A";
            // 
            // lblS
            // 
            this.lblS.Location = new System.Drawing.Point(192, 40);
            this.lblS.Size = new System.Drawing.Size(24, 20);
            this.lblS.Text = "S";
            // 
            // lblTO
            // 
            this.lblTO.Location = new System.Drawing.Point(184, 56);
            this.lblTO.Size = new System.Drawing.Size(24, 16);
            this.lblTO.Text = "TO";
            // 
            // lblBlk
            // 
            this.lblBlk.Location = new System.Drawing.Point(184, 72);
            this.lblBlk.Size = new System.Drawing.Size(24, 20);
            this.lblBlk.Text = "Blk";
            // 
            // lblTotalPoints
            // 
            this.lblTotalPoints.Location = new System.Drawing.Point(184, 4);
            this.lblTotalPoints.Size = new System.Drawing.Size(24, 20);
            this.lblTotalPoints.Text = "TP";
            // 
            // pnlCourt
            // 
            this.pnlCourt.BackColor = System.Drawing.Color.White;
            this.pnlCourt.Location = new System.Drawing.Point(0, 96);
            this.pnlCourt.Size = new System.Drawing.Size(232, 144);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabShotChart);
            this.tabMain.Controls.Add(this.tabAllStats);
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(240, 272);
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabShotChart
            // 
            this.tabShotChart.Controls.Add(this.lblFoul);
            this.tabShotChart.Controls.Add(this.lblF);
            this.tabShotChart.Controls.Add(this.lblFTP);
            this.tabShotChart.Controls.Add(this.lblFGP);
            this.tabShotChart.Controls.Add(this.lblFTA);
            this.tabShotChart.Controls.Add(this.lblFGA);
            this.tabShotChart.Controls.Add(this.lblFTM);
            this.tabShotChart.Controls.Add(this.lblBlock);
            this.tabShotChart.Controls.Add(this.lblTurnover);
            this.tabShotChart.Controls.Add(this.lblSteal);
            this.tabShotChart.Controls.Add(this.lblAssist);
            this.tabShotChart.Controls.Add(this.lblTotR);
            this.tabShotChart.Controls.Add(this.lblDR);
            this.tabShotChart.Controls.Add(this.lblOR);
            this.tabShotChart.Controls.Add(this.lblTP);
            this.tabShotChart.Controls.Add(this.lbl2P);
            this.tabShotChart.Controls.Add(this.lbl3P);
            this.tabShotChart.Controls.Add(this.lbl2A);
            this.tabShotChart.Controls.Add(this.lbl3A);
            this.tabShotChart.Controls.Add(this.pnlCourt);
            this.tabShotChart.Controls.Add(this.lblA);
            this.tabShotChart.Controls.Add(this.lblPlayer);
            this.tabShotChart.Controls.Add(this.lblTO);
            this.tabShotChart.Controls.Add(this.lblAlabel);
            this.tabShotChart.Controls.Add(this.lblBlk);
            this.tabShotChart.Controls.Add(this.lblS);
            this.tabShotChart.Controls.Add(this.lblOReb);
            this.tabShotChart.Controls.Add(this.lblPercent);
            this.tabShotChart.Controls.Add(this.lblM);
            this.tabShotChart.Controls.Add(this.lblTotalPoints);
            this.tabShotChart.Controls.Add(this.lblFT);
            this.tabShotChart.Controls.Add(this.lblTotReb);
            this.tabShotChart.Controls.Add(this.lblDReb);
            this.tabShotChart.Controls.Add(this.lblFGM);
            this.tabShotChart.Controls.Add(this.lblFG);
            this.tabShotChart.Controls.Add(this.lbl2M);
            this.tabShotChart.Controls.Add(this.lbl2);
            this.tabShotChart.Controls.Add(this.lbl3M);
            this.tabShotChart.Controls.Add(this.lbl3);
            this.tabShotChart.Location = new System.Drawing.Point(4, 4);
            this.tabShotChart.Size = new System.Drawing.Size(232, 246);
            this.tabShotChart.Text = "Shot Chart";
            // 
            // lblFTP
            // 
            this.lblFTP.Location = new System.Drawing.Point(96, 72);
            this.lblFTP.Size = new System.Drawing.Size(32, 16);
            this.lblFTP.Text = "100";
            // 
            // lblFGP
            // 
            this.lblFGP.Location = new System.Drawing.Point(72, 72);
            this.lblFGP.Size = new System.Drawing.Size(32, 20);
            this.lblFGP.Text = "100";
            // 
            // lblFTA
            // 
            this.lblFTA.Location = new System.Drawing.Point(96, 56);
            this.lblFTA.Size = new System.Drawing.Size(24, 20);
            this.lblFTA.Text = "00";
            // 
            // lblFGA
            // 
            this.lblFGA.Location = new System.Drawing.Point(72, 56);
            this.lblFGA.Size = new System.Drawing.Size(24, 20);
            this.lblFGA.Text = "00";
            // 
            // lblFTM
            // 
            this.lblFTM.Location = new System.Drawing.Point(96, 40);
            this.lblFTM.Size = new System.Drawing.Size(24, 20);
            this.lblFTM.Text = "00";
            // 
            // lblBlock
            // 
            this.lblBlock.Location = new System.Drawing.Point(208, 72);
            this.lblBlock.Size = new System.Drawing.Size(24, 20);
            this.lblBlock.Text = "00";
            // 
            // lblTurnover
            // 
            this.lblTurnover.Location = new System.Drawing.Point(208, 56);
            this.lblTurnover.Size = new System.Drawing.Size(24, 20);
            this.lblTurnover.Text = "00";
            // 
            // lblSteal
            // 
            this.lblSteal.Location = new System.Drawing.Point(208, 40);
            this.lblSteal.Size = new System.Drawing.Size(24, 20);
            this.lblSteal.Text = "00";
            // 
            // lblAssist
            // 
            this.lblAssist.Location = new System.Drawing.Point(208, 24);
            this.lblAssist.Size = new System.Drawing.Size(24, 20);
            this.lblAssist.Text = "00";
            // 
            // lblTotR
            // 
            this.lblTotR.Location = new System.Drawing.Point(152, 56);
            this.lblTotR.Size = new System.Drawing.Size(24, 16);
            this.lblTotR.Text = "00";
            // 
            // lblDR
            // 
            this.lblDR.Location = new System.Drawing.Point(152, 40);
            this.lblDR.Size = new System.Drawing.Size(24, 16);
            this.lblDR.Text = "00";
            // 
            // lblOR
            // 
            this.lblOR.Location = new System.Drawing.Point(152, 24);
            this.lblOR.Size = new System.Drawing.Size(24, 16);
            this.lblOR.Text = "00";
            // 
            // lblTP
            // 
            this.lblTP.Location = new System.Drawing.Point(208, 4);
            this.lblTP.Size = new System.Drawing.Size(24, 20);
            this.lblTP.Text = "00";
            // 
            // lbl2P
            // 
            this.lbl2P.Location = new System.Drawing.Point(48, 72);
            this.lbl2P.Size = new System.Drawing.Size(32, 20);
            this.lbl2P.Text = "100";
            // 
            // lbl3P
            // 
            this.lbl3P.Location = new System.Drawing.Point(24, 72);
            this.lbl3P.Size = new System.Drawing.Size(32, 20);
            this.lbl3P.Text = "100";
            // 
            // lbl2A
            // 
            this.lbl2A.Location = new System.Drawing.Point(48, 56);
            this.lbl2A.Size = new System.Drawing.Size(24, 20);
            this.lbl2A.Text = "00";
            // 
            // lbl3A
            // 
            this.lbl3A.Location = new System.Drawing.Point(24, 56);
            this.lbl3A.Size = new System.Drawing.Size(24, 20);
            this.lbl3A.Text = "00";
            // 
            // lblFGM
            // 
            this.lblFGM.Location = new System.Drawing.Point(72, 40);
            this.lblFGM.Size = new System.Drawing.Size(24, 20);
            this.lblFGM.Text = "00";
            // 
            // lbl2M
            // 
            this.lbl2M.Location = new System.Drawing.Point(48, 40);
            this.lbl2M.Size = new System.Drawing.Size(24, 20);
            this.lbl2M.Text = "00";
            // 
            // lbl3M
            // 
            this.lbl3M.Location = new System.Drawing.Point(24, 40);
            this.lbl3M.Size = new System.Drawing.Size(24, 20);
            this.lbl3M.Text = "00";
            // 
            // tabAllStats
            // 
            this.tabAllStats.Controls.Add(this.lvwStats);
            this.tabAllStats.Location = new System.Drawing.Point(4, 4);
            this.tabAllStats.Size = new System.Drawing.Size(232, 246);
            this.tabAllStats.Text = "All Stats";
            // 
            // lvwStats
            // 
            this.lvwStats.Columns.Add(this.chPeriod);
            this.lvwStats.Columns.Add(this.chTime);
            this.lvwStats.Columns.Add(this.chStat);
            this.lvwStats.Columns.Add(this.chDetails);
            this.lvwStats.FullRowSelect = true;
            this.lvwStats.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwStats.Size = new System.Drawing.Size(232, 248);
            this.lvwStats.View = System.Windows.Forms.View.Details;
            this.lvwStats.SelectedIndexChanged += new System.EventHandler(this.lvwStats_SelectedIndexChanged);
            // 
            // chPeriod
            // 
            this.chPeriod.Text = "Per";
            this.chPeriod.Width = 30;
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            this.chTime.Width = 50;
            // 
            // chStat
            // 
            this.chStat.Text = "Stat";
            this.chStat.Width = 60;
            // 
            // chDetails
            // 
            this.chDetails.Text = "Details";
            this.chDetails.Width = 75;
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuDelete);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Enabled = false;
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // lblFoul
            // 
            this.lblFoul.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblFoul.Location = new System.Drawing.Point(152, 72);
            this.lblFoul.Size = new System.Drawing.Size(24, 16);
            this.lblFoul.Text = "00";
            // 
            // lblF
            // 
            this.lblF.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lblF.Location = new System.Drawing.Point(136, 72);
            this.lblF.Size = new System.Drawing.Size(8, 16);
            this.lblF.Text = "F";
            // 
            // frmPlayerStats
            // 
            this.Controls.Add(this.tabMain);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.MaximizeBox = false;
            this.Menu = this.mnuMain;
            this.MinimizeBox = false;

        }
		#endregion

        /// <summary>
        /// Handles the SelectedIndexChanged event of the TabMain control
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 is All Stats, the second page added to tabMain. Requiring exactly one
            // selected row keeps SelectedIndices[0] in mnuDelete_Click valid.
            if (tabMain.SelectedIndex == 1 && lvwStats.SelectedIndices.Count == 1) this.mnuDelete.Enabled = true;
            else this.mnuDelete.Enabled = false;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the lvwStats control
        /// </summary>
        private void lvwStats_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A change of selection in the list applies the same enable rule as a tab switch.
            this.tabMain_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the mnuDelete control
        /// </summary>
        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Get the stat to delete
                Stat statToDelete = null;
                // The search is linear and takes the first Stat whose ID matches the selected row.
                // Stats that did not get an ID from the last LoadStats will not match.
                foreach (Stat s in mPlayer.AllStats)
                {
                    // SelectedIndices[0] assumes a row is selected, which the Delete enable rule
                    // ensures.
                    if (lvwStats.Items[lvwStats.SelectedIndices[0]].GetHashCode() == s.ID)
                    {
                        statToDelete = s;
                        break;
                    }
                }

                // Confirm removal 
                if (statToDelete != null)
                {
                    // Confirm delete
                    string response = "Do you want to delete the " + statToDelete.CurrentStatType.ToString() + "?";
                    // Answering No returns before anything changes, so StatDeleted keeps its
                    // value.
                    if (clsApp.MsgYesNo(response) == DialogResult.No) return;

                    // Remove the rebound, shot, assist, etc..
                    switch (statToDelete.CurrentStatType)
                    {
                        // The stat is removed from the per-type collection on the Player that
                        // matches its CurrentStatType. A type with no case here reaches the lines
                        // below without being removed.
                        case Stat.StatType.Assist:
                            mPlayer.Assists.Remove(statToDelete);
                            break;
                        case Stat.StatType.Foul:
                            mPlayer.Fouls.Remove(statToDelete);
                            break;
                        case Stat.StatType.FreeThrow:
                            mPlayer.FreeThrows.Remove(statToDelete);
                            break;
                        case Stat.StatType.Rebound:
                            mPlayer.Rebounds.Remove(statToDelete);
                            break;
                        case Stat.StatType.Shot:
                            mPlayer.Shots.Remove(statToDelete);
                            break;
                        case Stat.StatType.Steal:
                            mPlayer.Steals.Remove(statToDelete);
                            break;
                        case Stat.StatType.Turnover:
                            mPlayer.Turnovers.Remove(statToDelete);
                            break;
                        case Stat.StatType.Block:
                            mPlayer.Blocks.Remove(statToDelete);
                            break;
                    }
                    // The flag is set before the reload, so it is recorded even if LoadStats then
                    // throws. The reload redraws the chart and totals and rebuilds the list with
                    // fresh IDs.
                    this.StatDeleted = true;

                    // Reload stats
                    LoadStats();
                }
            }
            catch (Exception ex)
            {
                // A failed lookup, removal or reload is shown as a message and leaves the form
                // open.
                clsApp.MsgOKOnly(ex.Message);
            }
        }
	}
}
