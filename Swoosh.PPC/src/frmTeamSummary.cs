/*
 * Shows two teams side by side on a stats tab and draws each team's shots on its own chart tab,
 * using a Periods menu to filter the charts. The constructor builds the controls and puts a
 * view-only Court on each chart tab. It then lays out and fills the stat labels and draws both
 * charts. Drawing gathers every period found in the shots into mPeriods and mSelectedPeriods, two
 * lists the form keeps for its whole life. The menu is built from mPeriods after that. Clicking an
 * item edits mSelectedPeriods and redraws both charts from scratch, with a fresh jersey-number
 * bitmap for each shot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Swoosh.PPC
{
	/// <summary>
	/// The stat labels are filled once, during construction; after that only the two shot charts
	/// are ever redrawn.
	/// </summary>
	public class frmTeamSummary : System.Windows.Forms.Form
	{
		#region GUI Declarations
		private System.Windows.Forms.TabControl tabTeamSummary;
		private System.Windows.Forms.TabPage tabStats;
		private System.Windows.Forms.TabPage tabHomeShotChart;
		private System.Windows.Forms.TabPage tabVisitorShotChart;
		private System.Windows.Forms.Label lblVisitorFouls;
		private System.Windows.Forms.Label lblVisitorAssists;
		private System.Windows.Forms.Label lblVisitorBlocks;
		private System.Windows.Forms.Label lblVisitorTurnovers;
		private System.Windows.Forms.Label lblVisitorSteals;
		private System.Windows.Forms.Label lblVisitorReb;
		private System.Windows.Forms.Label lblVisitorFT;
		private System.Windows.Forms.Label lblVisitorFG;
		private System.Windows.Forms.Label lblVisitor2;
		private System.Windows.Forms.Label lblVisitor3;
		private System.Windows.Forms.Label lblVisitorScore;
		private System.Windows.Forms.Label lblHomeFouls;
		private System.Windows.Forms.Label lblHomeAssists;
		private System.Windows.Forms.Label lblHomeBlocks;
		private System.Windows.Forms.Label lblHomeTurnovers;
		private System.Windows.Forms.Label lblHomeSteals;
		private System.Windows.Forms.Label lblHomeReb;
		private System.Windows.Forms.Label lblHomeFT;
		private System.Windows.Forms.Label lblHomeFG;
		private System.Windows.Forms.Label lblHome2;
		private System.Windows.Forms.Label lblHome3;
		private System.Windows.Forms.Label lblHomeScore;
		private System.Windows.Forms.Label lblAssists;
		private System.Windows.Forms.Label lblFouls;
		private System.Windows.Forms.Label lblBlocks;
		private System.Windows.Forms.Label lblTurnovers;
		private System.Windows.Forms.Label lblSteals;
		private System.Windows.Forms.Label lblFT;
		private System.Windows.Forms.Label lblFG;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lblRebounds;
		private System.Windows.Forms.Label lblScore;
		private System.Windows.Forms.Label lblVisitingTeam;
		private System.Windows.Forms.Label lblHomeTeam;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuShotChartFilter;
		#endregion GUI Declarations

		#region Private Member Vars
		/// <summary>
		/// Each court belongs to one team's tab page and is cleared and redrawn as a whole on every
		/// filter change.
		/// </summary>
		private Court mHomeCourt;
		private Court mVisitorCourt;
		private Team mHomeTeam;
		private Team mVisitingTeam;
		/// <summary>
		/// Every distinct period seen in either team's shots; entries are only ever added, never
		/// removed.
		/// </summary>
		private System.Collections.ArrayList mPeriods;
		/// <summary>
		/// Periods currently shown; a shot whose period is missing from this list is skipped when
		/// drawing.
		/// </summary>
		private System.Collections.ArrayList mSelectedPeriods;
		#endregion Private Member Vars

		/// <summary>
		/// The labels are filled and both charts drawn while the form is built; any error is shown
		/// in a message box and the form is left partly set up.
		/// </summary>
		public frmTeamSummary(Team homeTeam, Team visitingTeam)
		{
			try
			{ 
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				//Create courts
				mHomeCourt = new Court(0, 0);
				// Each court fills its tab page and takes no taps, so the shot charts are view
				// only.
				mHomeCourt.Location = new System.Drawing.Point(0, 0);
				// The page's size is read before AlignControls runs, so the court takes the page
				// size set by InitializeComponent.
				mHomeCourt.Size = tabHomeShotChart.Size;
				mHomeCourt.MouseUpDisabled = true;
				mHomeCourt.ColorKey = Color.Magenta;
				tabHomeShotChart.Controls.Add(mHomeCourt);

				// The visitor court gets the same setup as the home court.
				mVisitorCourt = new Court(0, 0);
				mVisitorCourt.Location = new System.Drawing.Point(0, 0);
				mVisitorCourt.Size = tabVisitorShotChart.Size;
				mVisitorCourt.MouseUpDisabled = true;

				mVisitorCourt.ColorKey = Color.Magenta;
				tabVisitorShotChart.Controls.Add(mVisitorCourt);

				//Initialize vars
				mHomeTeam = homeTeam;
				// FillLabels and DrawShotChart read these fields, so they must be set first; a
				// null team makes FillLabels throw and lands in the catch below.
				mVisitingTeam = visitingTeam;
			
				//Align controls
				AlignControls();

				//Fill labels with values
				FillLabels();

				//Initialize contextual vars
				mPeriods = new System.Collections.ArrayList();
				// Both lists must exist before the DrawShotChart calls, which add to them.
				mSelectedPeriods = new System.Collections.ArrayList();

				//Draw shot charts
				DrawShotChart(mHomeTeam, mHomeCourt);
				// The second call appends periods found only in the visitor's shots after the home
				// ones, so mPeriods is unordered until sorted.
				DrawShotChart(mVisitingTeam, mVisitorCourt);
			
				//Build menu that filters shots in game clock periods
				mnuShotChartFilter.MenuItems.Clear();

				// The foreach below unboxes each entry to int, so shot periods must be int values;
				// sorting puts the menu in ascending order, e.g. 2, 1, 3 becomes 1, 2, 3.
				mPeriods.Sort();
				// mPeriods is empty until both DrawShotChart calls above have run, so the menu can
				// only be built after them; each period found in either team's shots becomes one
				// item.
				foreach (int i in mPeriods)
				{
					MenuItem mnu = new MenuItem();
					// Items start checked because DrawShotChart adds every newly found period to
					// mSelectedPeriods as well, so all periods begin selected.
					mnu.Checked = true;
					mnu.Text = i.ToString();
					// All items share one handler, which tells them apart only by their text.
					mnu.Click += new System.EventHandler(this.mnuPeriod_Click);
					mnuShotChartFilter.MenuItems.Add(mnu);
				}
			}
			catch(System.Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

	/// <summary>
	/// Clears the court, then draws one batch of markers per player for shots in selected periods;
	/// as a side effect it registers any new period in both lists. Every call rebuilds the bitmap
	/// of each selected shot and replaces shot.Graphic.
	/// </summary>
	private void DrawShotChart(Team team, Court court)
	{
		//Draw court
	 court.DrawShots(new System.Collections.ArrayList(), Court.DrawOptions.ClearCourt);

	 //Draw shots
	 System.Collections.ArrayList periodsShots;
			
			foreach(Player player in team.PlayerRoster)
			{
				// A fresh list per player, so DrawShots is called once per player, even when a
				// player has no selected shots.
				periodsShots = new System.Collections.ArrayList();

				foreach(Shot shot in player.Shots)
				{
					//Fill periods selector
					if (!mPeriods.Contains(shot.Period))
					{
						// A period enters both lists together, so it starts out shown.
						mPeriods.Add(shot.Period);
                        mSelectedPeriods.Add(shot.Period);
					}

					//Filter shot by period
					if (mSelectedPeriods.Contains(shot.Period))
					{
						//Create custom shot graphic: Box w/ jersey number
						Color madeColour = Color.Black;
						Color missedColour = Color.Red;
						// Each marker is a 14x14 bitmap filled with the court's ColorKey, so the
						// background around the number can be treated as transparent by the court,
						// which uses Magenta here.
						Bitmap bitmap=new Bitmap(14,14);
						System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
						System.Drawing.SolidBrush background = new System.Drawing.SolidBrush(court.ColorKey);
						g.FillRectangle(background, 0, 0, 14, 14);
						background.Dispose();
									
						// Create font.
						System.Drawing.Font numberFont = new System.Drawing.Font("Times", 7, System.Drawing.FontStyle.Regular);

						// Measure string.
						System.Drawing.SizeF stringSize = g.MeasureString(player.JerseyNumber, numberFont);
						// Centres the jersey number in the 14-pixel box; e.g. a 10-pixel-wide
						// string gives x = (14 - 10) / 2 = 2.
						float x = (14 - stringSize.Width) / 2;
						// The offset can be negative when the text is taller than 14 pixels, e.g.
						// a height of 16 gives y = -1, and the edges are clipped.
						float y = (14 - stringSize.Height) / 2;

						System.Drawing.SolidBrush numberBrush;

						// Made shots draw the number in black inside a black circle, misses in red
						// with no circle. The ellipse is 13x13 so its edge stays inside the
						// 14-pixel bitmap.
						if (shot.Made)
						{
							numberBrush = new System.Drawing.SolidBrush(madeColour);
							System.Drawing.Pen circle = new System.Drawing.Pen(madeColour);
							g.DrawEllipse(circle, 0, 0, 13, 13);
							circle.Dispose();
						}
						else
						{
							numberBrush = new System.Drawing.SolidBrush(missedColour);
						}
						// The number is drawn after the circle so it sits on top of the outline.
						g.DrawString(player.JerseyNumber, numberFont, numberBrush, x, y);
						numberBrush.Dispose();
						numberFont.Dispose();

						g.Dispose();

						//Set shot graphic
                        shot.Graphic = bitmap;

                        // The bitmap is not disposed here because the shot keeps it as its
                        // Graphic.
                        periodsShots.Add(shot);
					}
				}
				
                //Paint all shots at once
				court.UseCustomShotGraphic = true;
				// AddShots adds to the court that was cleared at the top of this method, so the
				// players' batches build up into one chart.
				court.DrawShots(periodsShots, Court.DrawOptions.AddShots);
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabTeamSummary = new System.Windows.Forms.TabControl();
            this.tabStats = new System.Windows.Forms.TabPage();
            this.lblVisitorFouls = new System.Windows.Forms.Label();
            this.lblVisitorAssists = new System.Windows.Forms.Label();
            this.lblVisitorBlocks = new System.Windows.Forms.Label();
            this.lblVisitorTurnovers = new System.Windows.Forms.Label();
            this.lblVisitorSteals = new System.Windows.Forms.Label();
            this.lblVisitorReb = new System.Windows.Forms.Label();
            this.lblVisitorFT = new System.Windows.Forms.Label();
            this.lblVisitorFG = new System.Windows.Forms.Label();
            this.lblVisitor2 = new System.Windows.Forms.Label();
            this.lblVisitor3 = new System.Windows.Forms.Label();
            this.lblVisitorScore = new System.Windows.Forms.Label();
            this.lblHomeFouls = new System.Windows.Forms.Label();
            this.lblHomeAssists = new System.Windows.Forms.Label();
            this.lblHomeBlocks = new System.Windows.Forms.Label();
            this.lblHomeTurnovers = new System.Windows.Forms.Label();
            this.lblHomeSteals = new System.Windows.Forms.Label();
            this.lblHomeReb = new System.Windows.Forms.Label();
            this.lblHomeFT = new System.Windows.Forms.Label();
            this.lblHomeFG = new System.Windows.Forms.Label();
            this.lblHome2 = new System.Windows.Forms.Label();
            this.lblHome3 = new System.Windows.Forms.Label();
            this.lblHomeScore = new System.Windows.Forms.Label();
            this.lblAssists = new System.Windows.Forms.Label();
            this.lblFouls = new System.Windows.Forms.Label();
            this.lblBlocks = new System.Windows.Forms.Label();
            this.lblTurnovers = new System.Windows.Forms.Label();
            this.lblSteals = new System.Windows.Forms.Label();
            this.lblFT = new System.Windows.Forms.Label();
            this.lblFG = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lblRebounds = new System.Windows.Forms.Label();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblVisitingTeam = new System.Windows.Forms.Label();
            this.lblHomeTeam = new System.Windows.Forms.Label();
            this.tabHomeShotChart = new System.Windows.Forms.TabPage();
            this.tabVisitorShotChart = new System.Windows.Forms.TabPage();
            this.mnuMain = new System.Windows.Forms.MainMenu();
            this.mnuShotChartFilter = new System.Windows.Forms.MenuItem();
            // 
            // tabTeamSummary
            // 
            this.tabTeamSummary.Controls.Add(this.tabStats);
            this.tabTeamSummary.Controls.Add(this.tabHomeShotChart);
            this.tabTeamSummary.Controls.Add(this.tabVisitorShotChart);
            this.tabTeamSummary.SelectedIndex = 0;
            this.tabTeamSummary.Size = new System.Drawing.Size(240, 264);
            // 
            // tabStats
            // 
            this.tabStats.Controls.Add(this.lblVisitorFouls);
            this.tabStats.Controls.Add(this.lblVisitorAssists);
            this.tabStats.Controls.Add(this.lblVisitorBlocks);
            this.tabStats.Controls.Add(this.lblVisitorTurnovers);
            this.tabStats.Controls.Add(this.lblVisitorSteals);
            this.tabStats.Controls.Add(this.lblVisitorReb);
            this.tabStats.Controls.Add(this.lblVisitorFT);
            this.tabStats.Controls.Add(this.lblVisitorFG);
            this.tabStats.Controls.Add(this.lblVisitor2);
            this.tabStats.Controls.Add(this.lblVisitor3);
            this.tabStats.Controls.Add(this.lblVisitorScore);
            this.tabStats.Controls.Add(this.lblHomeFouls);
            this.tabStats.Controls.Add(this.lblHomeAssists);
            this.tabStats.Controls.Add(this.lblHomeBlocks);
            this.tabStats.Controls.Add(this.lblHomeTurnovers);
            this.tabStats.Controls.Add(this.lblHomeSteals);
            this.tabStats.Controls.Add(this.lblHomeReb);
            this.tabStats.Controls.Add(this.lblHomeFT);
            this.tabStats.Controls.Add(this.lblHomeFG);
            this.tabStats.Controls.Add(this.lblHome2);
            this.tabStats.Controls.Add(this.lblHome3);
            this.tabStats.Controls.Add(this.lblHomeScore);
            this.tabStats.Controls.Add(this.lblAssists);
            this.tabStats.Controls.Add(this.lblFouls);
            this.tabStats.Controls.Add(this.lblBlocks);
            this.tabStats.Controls.Add(this.lblTurnovers);
            this.tabStats.Controls.Add(this.lblSteals);
            this.tabStats.Controls.Add(this.lblFT);
            this.tabStats.Controls.Add(this.lblFG);
            this.tabStats.Controls.Add(this.lbl2);
            this.tabStats.Controls.Add(this.lbl3);
            this.tabStats.Controls.Add(this.lblRebounds);
            this.tabStats.Controls.Add(this.lblScore);
            this.tabStats.Controls.Add(this.lblVisitingTeam);
            this.tabStats.Controls.Add(this.lblHomeTeam);
            this.tabStats.Location = new System.Drawing.Point(4, 4);
            this.tabStats.Size = new System.Drawing.Size(232, 238);
            this.tabStats.Text = "Stats";
            // 
            // lblVisitorFouls
            // 
            this.lblVisitorFouls.Location = new System.Drawing.Point(158, 217);
            this.lblVisitorFouls.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorFouls.Text = "00";
            // 
            // lblVisitorAssists
            // 
            this.lblVisitorAssists.Location = new System.Drawing.Point(150, 209);
            this.lblVisitorAssists.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorAssists.Text = "00";
            // 
            // lblVisitorBlocks
            // 
            this.lblVisitorBlocks.Location = new System.Drawing.Point(158, 193);
            this.lblVisitorBlocks.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorBlocks.Text = "00";
            // 
            // lblVisitorTurnovers
            // 
            this.lblVisitorTurnovers.Location = new System.Drawing.Point(150, 169);
            this.lblVisitorTurnovers.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorTurnovers.Text = "00";
            // 
            // lblVisitorSteals
            // 
            this.lblVisitorSteals.Location = new System.Drawing.Point(158, 145);
            this.lblVisitorSteals.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorSteals.Text = "00";
            // 
            // lblVisitorReb
            // 
            this.lblVisitorReb.Location = new System.Drawing.Point(150, 121);
            this.lblVisitorReb.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorReb.Text = "00-00-00";
            // 
            // lblVisitorFT
            // 
            this.lblVisitorFT.Location = new System.Drawing.Point(150, 97);
            this.lblVisitorFT.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorFT.Text = "00-00-00";
            // 
            // lblVisitorFG
            // 
            this.lblVisitorFG.Location = new System.Drawing.Point(150, 73);
            this.lblVisitorFG.Size = new System.Drawing.Size(56, 20);
            this.lblVisitorFG.Text = "00-00-00";
            // 
            // lblVisitor2
            // 
            this.lblVisitor2.Location = new System.Drawing.Point(150, 49);
            this.lblVisitor2.Size = new System.Drawing.Size(56, 20);
            this.lblVisitor2.Text = "00-00-00";
            // 
            // lblVisitor3
            // 
            this.lblVisitor3.Location = new System.Drawing.Point(150, 25);
            this.lblVisitor3.Size = new System.Drawing.Size(56, 20);
            this.lblVisitor3.Text = "00-00-00";
            // 
            // lblVisitorScore
            // 
            this.lblVisitorScore.Location = new System.Drawing.Point(150, 1);
            this.lblVisitorScore.Size = new System.Drawing.Size(48, 20);
            this.lblVisitorScore.Text = "000";
            // 
            // lblHomeFouls
            // 
            this.lblHomeFouls.Location = new System.Drawing.Point(6, 225);
            this.lblHomeFouls.Size = new System.Drawing.Size(56, 20);
            this.lblHomeFouls.Text = "00";
            this.lblHomeFouls.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeAssists
            // 
            this.lblHomeAssists.Location = new System.Drawing.Point(-2, 217);
            this.lblHomeAssists.Size = new System.Drawing.Size(56, 20);
            this.lblHomeAssists.Text = "00";
            this.lblHomeAssists.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeBlocks
            // 
            this.lblHomeBlocks.Location = new System.Drawing.Point(6, 193);
            this.lblHomeBlocks.Size = new System.Drawing.Size(56, 20);
            this.lblHomeBlocks.Text = "00";
            this.lblHomeBlocks.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeTurnovers
            // 
            this.lblHomeTurnovers.Location = new System.Drawing.Point(6, 169);
            this.lblHomeTurnovers.Size = new System.Drawing.Size(56, 20);
            this.lblHomeTurnovers.Text = "00";
            this.lblHomeTurnovers.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeSteals
            // 
            this.lblHomeSteals.Location = new System.Drawing.Point(6, 145);
            this.lblHomeSteals.Size = new System.Drawing.Size(56, 20);
            this.lblHomeSteals.Text = "00";
            this.lblHomeSteals.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeReb
            // 
            this.lblHomeReb.Location = new System.Drawing.Point(6, 121);
            this.lblHomeReb.Size = new System.Drawing.Size(56, 20);
            this.lblHomeReb.Text = "00-00-00";
            this.lblHomeReb.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeFT
            // 
            this.lblHomeFT.Location = new System.Drawing.Point(6, 97);
            this.lblHomeFT.Size = new System.Drawing.Size(56, 20);
            this.lblHomeFT.Text = "00-00-00";
            this.lblHomeFT.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeFG
            // 
            this.lblHomeFG.Location = new System.Drawing.Point(6, 73);
            this.lblHomeFG.Size = new System.Drawing.Size(56, 20);
            this.lblHomeFG.Text = "00-00-00";
            this.lblHomeFG.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHome2
            // 
            this.lblHome2.Location = new System.Drawing.Point(6, 49);
            this.lblHome2.Size = new System.Drawing.Size(56, 20);
            this.lblHome2.Text = "00-00-00";
            this.lblHome2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHome3
            // 
            this.lblHome3.Location = new System.Drawing.Point(-2, 25);
            this.lblHome3.Size = new System.Drawing.Size(56, 20);
            this.lblHome3.Text = "00-00-00";
            this.lblHome3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHomeScore
            // 
            this.lblHomeScore.Location = new System.Drawing.Point(-2, 1);
            this.lblHomeScore.Size = new System.Drawing.Size(48, 20);
            this.lblHomeScore.Text = "000";
            this.lblHomeScore.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAssists
            // 
            this.lblAssists.Location = new System.Drawing.Point(78, 201);
            this.lblAssists.Size = new System.Drawing.Size(72, 20);
            this.lblAssists.Text = "Assists";
            this.lblAssists.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFouls
            // 
            this.lblFouls.Location = new System.Drawing.Point(78, 217);
            this.lblFouls.Size = new System.Drawing.Size(72, 20);
            this.lblFouls.Text = "Fouls";
            this.lblFouls.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBlocks
            // 
            this.lblBlocks.Location = new System.Drawing.Point(78, 193);
            this.lblBlocks.Size = new System.Drawing.Size(72, 20);
            this.lblBlocks.Text = "Blocks";
            this.lblBlocks.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTurnovers
            // 
            this.lblTurnovers.Location = new System.Drawing.Point(78, 169);
            this.lblTurnovers.Size = new System.Drawing.Size(72, 20);
            this.lblTurnovers.Text = "Turnovers";
            this.lblTurnovers.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblSteals
            // 
            this.lblSteals.Location = new System.Drawing.Point(78, 145);
            this.lblSteals.Size = new System.Drawing.Size(72, 20);
            this.lblSteals.Text = "Steals";
            this.lblSteals.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFT
            // 
            this.lblFT.Location = new System.Drawing.Point(78, 97);
            this.lblFT.Size = new System.Drawing.Size(72, 20);
            this.lblFT.Text = "FT: M-A-%";
            this.lblFT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFG
            // 
            this.lblFG.Location = new System.Drawing.Point(78, 73);
            this.lblFG.Size = new System.Drawing.Size(72, 20);
            this.lblFG.Text = "FG: M-A-%";
            this.lblFG.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(78, 49);
            this.lbl2.Size = new System.Drawing.Size(72, 20);
            this.lbl2.Text = "2: M-A-%";
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(78, 25);
            this.lbl3.Size = new System.Drawing.Size(72, 20);
            this.lbl3.Text = "3: M-A-%";
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRebounds
            // 
            this.lblRebounds.Location = new System.Drawing.Point(78, 121);
            this.lblRebounds.Size = new System.Drawing.Size(72, 20);
            this.lblRebounds.Text = "Reb: O-D-T";
            this.lblRebounds.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblScore
            // 
            this.lblScore.Location = new System.Drawing.Point(78, 1);
            this.lblScore.Size = new System.Drawing.Size(72, 20);
            this.lblScore.Text = "Score";
            this.lblScore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblVisitingTeam
            // 
            this.lblVisitingTeam.Location = new System.Drawing.Point(134, -23);
            this.lblVisitingTeam.Text = "Visiting Team";
            this.lblVisitingTeam.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblHomeTeam
            // 
            this.lblHomeTeam.Location = new System.Drawing.Point(-2, -23);
            this.lblHomeTeam.Text = "Home Team";
            this.lblHomeTeam.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabHomeShotChart
            // 
            this.tabHomeShotChart.Location = new System.Drawing.Point(4, 4);
            this.tabHomeShotChart.Size = new System.Drawing.Size(232, 238);
            this.tabHomeShotChart.Text = "Home Shot Chart";
            // 
            // tabVisitorShotChart
            // 
            this.tabVisitorShotChart.Location = new System.Drawing.Point(4, 4);
            this.tabVisitorShotChart.Size = new System.Drawing.Size(232, 238);
            this.tabVisitorShotChart.Text = "Visitor Shot Chart";
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuShotChartFilter);
            // 
            // mnuShotChartFilter
            // 
            this.mnuShotChartFilter.Text = "Periods";
            // 
            // frmTeamSummary
            // 
            this.Controls.Add(this.tabTeamSummary);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Menu = this.mnuMain;
            this.MinimizeBox = false;
		}
		#endregion

		#region Private functions
		/// <summary>
		/// Lays out the stats tab at run time from ClientSize, so the designer positions above are
		/// only starting values.
		/// </summary>
		private void AlignControls()
		{
			//Size form elements
			this.Text = clsApp.AppTitle;

			//Size tabs
			tabTeamSummary.Size = ClientSize;

			//Align headers
			lblHomeTeam.Width = (tabStats.ClientSize.Width / 2);
			// Both headers take half the page each, so the visiting header starts exactly at the
			// midpoint.
			lblVisitingTeam.Width = lblHomeTeam.Width;

			//Home team label
			lblHomeTeam.Left = 0;
			lblHomeTeam.Top = 0;

			//Visting team label
			lblVisitingTeam.Left = lblHomeTeam.Right;
			lblVisitingTeam.Top = lblHomeTeam.Top;

			//Align stat row labels
			lblScore.Top = lblHomeTeam.Bottom;
			// Each row's Top is the Bottom of the row above; the row labels are 20 high, so the
			// rows are spaced 20 pixels apart below the header.
			lbl3.Top = lblScore.Bottom;
			lbl2.Top = lbl3.Bottom;
			lblFG.Top = lbl2.Bottom;
			lblFT.Top = lblFG.Bottom;
			lblRebounds.Top = lblFT.Bottom;
			lblSteals.Top = lblRebounds.Bottom;
			lblTurnovers.Top = lblSteals.Bottom;
			lblBlocks.Top = lblTurnovers.Bottom;
			lblAssists.Top = lblBlocks.Bottom;
			lblFouls.Top = lblAssists.Bottom;

			// Centres the middle column of stat names in the tab; the home values sit left of it
			// and the visitor values start at its right edge.
			int middle = (tabStats.ClientSize.Width / 2) - (lblScore.Width / 2);

			// With a 232-pixel page and 72-pixel row labels, middle = 116 - 36 = 80, so the middle
			// column spans 80 to 152.
			lblScore.Left = middle;
			lbl3.Left = middle;
			lbl2.Left = middle;
			lblFG.Left = middle;
			lblFT.Left = middle;
			lblRebounds.Left = middle;
			lblSteals.Left = middle;
			lblTurnovers.Left = middle;
			lblBlocks.Left = middle;
			lblAssists.Left = middle;
			lblFouls.Left = middle;

			//Align home team stats
			lblHomeScore.Left = lblScore.Left - lblHomeScore.Width;
			// The made-attempted-percent rows and the rebounds row start at the left edge and get
			// a wider width below; the single-number rows end flush against the middle column
			// instead.
			lblHome3.Left = 0;
			lblHome2.Left = 0;
			lblHomeFG.Left = 0;
			lblHomeFT.Left = 0;
			lblHomeReb.Left = 0;
			// A single-number label ends where the middle column begins, e.g. 80 - 56 = 24 for a
			// 56-wide label.
			lblHomeSteals.Left = lblSteals.Left - lblHomeSteals.Width;
			lblHomeTurnovers.Left = lblTurnovers.Left - lblHomeTurnovers.Width;
			lblHomeBlocks.Left = lblBlocks.Left - lblHomeBlocks.Width;
			lblHomeAssists.Left = lblAssists.Left - lblHomeAssists.Width;
			lblHomeFouls.Left = lblFouls.Left - lblHomeFouls.Width;

			//Align visitor team stats
			lblVisitorScore.Left = lblScore.Right;
			// Visitor values begin at the middle column's right edge, 152 in the example above.
			lblVisitor3.Left = lbl3.Right;
			lblVisitor2.Left = lbl2.Right;
			lblVisitorFG.Left = lblFG.Right;
			lblVisitorFT.Left = lblFT.Right;
			lblVisitorReb.Left = lblRebounds.Right;
			lblVisitorSteals.Left = lblSteals.Right;
			lblVisitorTurnovers.Left = lblTurnovers.Right;
			lblVisitorBlocks.Left = lblBlocks.Right;
			lblVisitorAssists.Left = lblAssists.Right;
			lblVisitorFouls.Left = lblFouls.Right;

			//Align stats vertically
			lblHomeScore.Top = lblScore.Top;
			// Each value label shares its row label's Top, so all three columns line up on every
			// row.
			lblVisitorScore.Top = lblScore.Top;
		
		
			lblHome3.Top = lbl3.Top;
			lblVisitor3.Top = lbl3.Top;
		
			lblHome2.Top = lbl2.Top;
			lblVisitor2.Top = lbl2.Top;

			lblHomeFG.Top = lblFG.Top;
			lblVisitorFG.Top = lblFG.Top;
			
			lblHomeFT.Top = lblFT.Top;
			lblVisitorFT.Top = lblFT.Top;

			lblHomeReb.Top = lblRebounds.Top;
			lblVisitorReb.Top = lblRebounds.Top;

			lblHomeSteals.Top = lblSteals.Top;
			lblVisitorSteals.Top = lblSteals.Top;

			lblHomeTurnovers.Top = lblTurnovers.Top;
			lblVisitorTurnovers.Top = lblTurnovers.Top;

			lblHomeBlocks.Top = lblBlocks.Top;
			lblVisitorBlocks.Top = lblBlocks.Top;

			lblHomeAssists.Top = lblAssists.Top;
			lblVisitorAssists.Top = lblAssists.Top;

			lblHomeFouls.Top = lblFouls.Top;
			lblVisitorFouls.Top = lblFouls.Top;

			//width of stats extend from left of visitor column to the right of the visitor team column
			int statsWidth = tabStats.Width - lblVisitor3.Left;
			// On a 232-wide page with the visitor column starting at 152, statsWidth is 80. The
			// home labels below start at 0 with that same width and right-aligned text, so their
			// text ends at 80, against the middle column.
			lblVisitor3.Width = statsWidth;
			lblVisitor2.Width = statsWidth;
			lblVisitorFT.Width = statsWidth;
			lblVisitorFG.Width = statsWidth;
			lblVisitorReb.Width = statsWidth;
			// The home rows reuse the visitor width, which keeps both sides the same size.
			lblHome3.Width = statsWidth;
			lblHome2.Width = statsWidth;
			lblHomeFT.Width = statsWidth;
			lblHomeFG.Width = statsWidth;
			lblHomeReb.Width = statsWidth;
		}

		/// <summary>
		/// Stats show as made-attempted-percent for shots and offensive-defensive-total for
		/// rebounds, matching the "M-A-%" and "O-D-T" row headings.
		/// </summary>
		private void FillLabels()
		{
			//Header labels
			lblHomeTeam.Text = mHomeTeam.Name;
			lblVisitingTeam.Text = mVisitingTeam.Name;

			//Scores
			lblHomeScore.Text = mHomeTeam.Score.ToString();
			lblVisitorScore.Text = mVisitingTeam.Score.ToString();

			//Three points
			lblHome3.Text = mHomeTeam.ThreesMade.ToString() + "-" + mHomeTeam.ThreesAttempted.ToString() + "-" + clsApp.FormatPercent(mHomeTeam.ThreesPercent);
			// For example, 5 made of 12 attempts gives "5-12-" followed by the text from
			// clsApp.FormatPercent.
			lblVisitor3.Text = mVisitingTeam.ThreesMade.ToString() + "-" + mVisitingTeam.ThreesAttempted.ToString() + "-" + clsApp.FormatPercent(mVisitingTeam.ThreesPercent);

			//Two points
			lblHome2.Text = mHomeTeam.TwosMade.ToString() + "-" + mHomeTeam.TwosAttempted.ToString() + "-" + clsApp.FormatPercent(mHomeTeam.TwosPercent);
			lblVisitor2.Text = mVisitingTeam.TwosMade.ToString() + "-" + mVisitingTeam.TwosAttempted.ToString() + "-" + clsApp.FormatPercent(mVisitingTeam.TwosPercent);
			
			//Field Goals
			lblHomeFG.Text = mHomeTeam.FieldGoalsMade.ToString() + "-" + mHomeTeam.FieldGoalsAttempted.ToString() + "-" + clsApp.FormatPercent(mHomeTeam.FieldGoalPercentage);
			lblVisitorFG.Text = mVisitingTeam.FieldGoalsMade.ToString() + "-" + mVisitingTeam.FieldGoalsAttempted.ToString() + "-" + clsApp.FormatPercent(mVisitingTeam.FieldGoalPercentage);

			//Free Throws
			lblHomeFT.Text = mHomeTeam.FreeThrowsMade.ToString() + "-" + mHomeTeam.FreeThrowsAttempted.ToString() + "-" + clsApp.FormatPercent(mHomeTeam.FreeThrowPercentage);
			lblVisitorFT.Text = mVisitingTeam.FreeThrowsMade.ToString() + "-" + mVisitingTeam.FreeThrowsAttempted.ToString() + "-" + clsApp.FormatPercent(mVisitingTeam.FreeThrowPercentage);

			//Rebounds
			lblHomeReb.Text = mHomeTeam.OffensiveRebounds.ToString() + "-" + mHomeTeam.DefensiveRebounds.ToString()
				+ "-" + mHomeTeam.TotalRebounds.ToString();
			// The total is read from the team, not summed here from the two parts.
			lblVisitorReb.Text = mVisitingTeam.OffensiveRebounds.ToString() + "-" + mVisitingTeam.DefensiveRebounds.ToString()
				+ "-" + mVisitingTeam.TotalRebounds.ToString();

			//Steals
			lblHomeSteals.Text = mHomeTeam.TotalSteals.ToString();
			// Single counts are shown with no padding, replacing the "00" placeholder text from
			// the designer.
			lblVisitorSteals.Text = mVisitingTeam.TotalSteals.ToString();

			//Turnovers
			lblHomeTurnovers.Text = mHomeTeam.TotalTurnovers.ToString();
			lblVisitorTurnovers.Text = mVisitingTeam.TotalTurnovers.ToString();

			//Blocks
			lblHomeBlocks.Text = mHomeTeam.TotalBlocks.ToString();
			lblVisitorBlocks.Text = mVisitingTeam.TotalBlocks.ToString();

			//Assists
			lblHomeAssists.Text = mHomeTeam.TotalAssists.ToString();
			lblVisitorAssists.Text = mVisitingTeam.TotalAssists.ToString();

			//Fouls
			lblHomeFouls.Text = mHomeTeam.TotalFouls.ToString();
			lblVisitorFouls.Text = mVisitingTeam.TotalFouls.ToString();
		}
		#endregion

		#region Event Procs

		/// <summary>
		/// Turns one period on or off and redraws both charts, because a single period filter
		/// applies to both teams.
		/// </summary>
		private void mnuPeriod_Click(object sender, System.EventArgs e)
		{
			// The cast holds because this handler is attached only to the period items built in
			// the constructor.
			MenuItem mnu = (MenuItem) sender;
			// The check mark is flipped first, so the new state decides whether the period is
			// added or removed.
			mnu.Checked = !mnu.Checked;

			if (mnu.Checked)
			{
				// The period is parsed back from the item text, so mnu.Text must stay exactly
				// i.ToString() as set when the menu is built.
				mSelectedPeriods.Add(int.Parse(mnu.Text));
			}
			else
			{
				// ArrayList.Remove takes out only the first match; a period is added only when its
				// item becomes checked, so at most one copy is present.
				mSelectedPeriods.Remove(int.Parse(mnu.Text));
			}
			
			//Redraw shot charts
			DrawShotChart(mHomeTeam, mHomeCourt);
			// Redrawing both charts rebuilds every marker, because DrawShotChart clears each court
			// before it draws.
			DrawShotChart(mVisitingTeam, mVisitorCourt);
		}

		#endregion
	}
}
