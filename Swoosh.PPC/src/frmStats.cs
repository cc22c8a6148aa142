/*
 * Shows one team's player statistics as a table in a list view, with one row per roster player and
 * one column per stat chosen from the menus. The caller must set StatTeam before the form loads.
 * On load, a default set of menu items is checked, then the columns and rows are built from those
 * check flags. Each stat menu click toggles its own flag and rebuilds both columns and rows. The
 * Details item or activating a row opens a per-player dialog, and the table reloads if that dialog
 * reports a deleted stat. Errors in each handler are caught and shown through clsApp.MsgOKOnly
 * instead of being thrown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Swoosh.PPC
{
	/// <summary>
	/// Summary description for frmStats.
	/// </summary>
	public class frmStats : System.Windows.Forms.Form
	{
		/// <summary>
		/// Team whose PlayerRoster fills the table; if it is null when the form loads, the form
		/// shows a message and closes.
		/// </summary>
		public  Team StatTeam;
        /// <summary>
        /// Column header fields are replaced with new ColumnHeader objects each time AddColumns
        /// runs, so they refer only to the current set of columns.
        /// </summary>
        private System.Windows.Forms.ColumnHeader chFouls;
		private System.Windows.Forms.ColumnHeader ch3sMade;
		private System.Windows.Forms.ColumnHeader ch3sAttempted;
		private System.Windows.Forms.ColumnHeader ch3Percent;
		private System.Windows.Forms.ColumnHeader ch2sMade;
		private System.Windows.Forms.ColumnHeader ch2sAttempted;
		private System.Windows.Forms.ColumnHeader ch2Percent;
		private System.Windows.Forms.ColumnHeader chFTMade;
		private System.Windows.Forms.ColumnHeader chFTAttempted;
		private System.Windows.Forms.ColumnHeader chAssists;
		private System.Windows.Forms.ColumnHeader chSteals;
		private System.Windows.Forms.ColumnHeader chTurnovers;
		private System.Windows.Forms.ColumnHeader chORebounds;
		private System.Windows.Forms.ColumnHeader chDRebounds;
		private System.Windows.Forms.ColumnHeader chBlocks;
		private System.Windows.Forms.ListView lvwStats;
		private System.Windows.Forms.ColumnHeader chFGPercent;
		private System.Windows.Forms.ColumnHeader chFTPercent;
		private System.Windows.Forms.ColumnHeader chTotalRebounds;
		private System.Windows.Forms.ColumnHeader chNumber;
		private System.Windows.Forms.ColumnHeader chLastName;
		/// <summary>
		/// The Checked flags of the stat menu items are the shared state that decides which columns
		/// appear; AddColumns and LoadStats both read them.
		/// </summary>
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuNumber;
		private System.Windows.Forms.MenuItem mnuFGPercent;
		private System.Windows.Forms.MenuItem mnuFTPercent;
		private System.Windows.Forms.MenuItem mnuTotalRebounds;
		private System.Windows.Forms.MenuItem mnuTotalPoints;
		private System.Windows.Forms.MenuItem mnuSteals;
		private System.Windows.Forms.MenuItem mnuFouls;
		private System.Windows.Forms.MenuItem mnuLastName;
		private System.Windows.Forms.MenuItem mnuAssists;
		private System.Windows.Forms.MenuItem mnuORebound;
		private System.Windows.Forms.MenuItem mnuDRebound;
		private System.Windows.Forms.MenuItem mnu3sMade;
		private System.Windows.Forms.MenuItem mnu3sAttempted;
		private System.Windows.Forms.MenuItem mnu2sMade;
		private System.Windows.Forms.MenuItem mnu2sAttempted;
		private System.Windows.Forms.MenuItem mnuFG;
		private System.Windows.Forms.MenuItem mnu3Percent;
		private System.Windows.Forms.MenuItem mnu2Percent;
		private System.Windows.Forms.MenuItem mnuFT;
		private System.Windows.Forms.MenuItem mnuFTMade;
		private System.Windows.Forms.MenuItem mnuFTAttempted;
		private System.Windows.Forms.MenuItem mnuRebounds;
		private System.Windows.Forms.MenuItem mnuMisc;
		private System.Windows.Forms.MenuItem mnuTurnovers;
		private System.Windows.Forms.MenuItem mnuPlayerStats;
		private System.Windows.Forms.MenuItem mnuBlocks;
		private System.Windows.Forms.ColumnHeader chTotalPoints;

		public frmStats()
		{
			// An exception during setup is shown to the user rather than passed to the code that
			// creates the form.
			try
			{
				//Required for Windows Form Designer support
				InitializeComponent();
                this.Text = clsApp.AppTitle;
            }
			catch (Exception ex)

			{
				clsApp.MsgOKOnly(ex.Message);
			}

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Rebuilds every row from scratch, reading the same Checked flags that AddColumns used, so
		/// it must run after AddColumns.
		/// </summary>
		private void LoadStats()
		{
			lvwStats.Items.Clear();
			foreach (Player player in StatTeam.PlayerRoster)
			{
				// Holds this player's cells; each checked stat adds exactly one value, in the
				// fixed order below.
				ArrayList Stats = new ArrayList();
				if (mnuNumber.Checked)
					Stats.Add(player.JerseyNumber);
				if (mnuLastName.Checked)
					Stats.Add(player.LastName);
				if (mnu3sMade.Checked)
					Stats.Add(player.ThreesMade.ToString());
				if (mnu3sAttempted.Checked)
					Stats.Add(player.ThreesAttempted.ToString());
				if (mnu3Percent.Checked)
					Stats.Add(clsApp.FormatPercent(player.ThreesPercent));
				if (mnu2sMade.Checked)
					Stats.Add(player.TwosMade.ToString());
				if (mnu2sAttempted.Checked)
					Stats.Add(player.TwosAttempted.ToString());
				if (mnu2Percent.Checked)
					Stats.Add(clsApp.FormatPercent(player.TwosPercent));
				if (mnuFGPercent.Checked)
					Stats.Add(clsApp.FormatPercent(player.FieldGoalPercentage));
				if (mnuFTMade.Checked)
					Stats.Add(player.FreeThrowsMade.ToString());
				if (mnuFTAttempted.Checked)
					Stats.Add(player.FreeThrowsAttempted.ToString());
				if (mnuFTPercent.Checked)
                    Stats.Add(clsApp.FormatPercent(player.FreeThrowPercentage));
				if (mnuAssists.Checked)
					Stats.Add(player.TotalAssists.ToString());
				if (mnuSteals.Checked)
					Stats.Add(player.TotalSteals.ToString());
				if (mnuTurnovers.Checked)
					Stats.Add(player.TotalTurnovers.ToString());
				if (mnuORebound.Checked)
					Stats.Add(player.OffensiveRebounds.ToString());
				if (mnuDRebound.Checked)
					Stats.Add(player.DefensiveRebounds.ToString());
				if (mnuTotalRebounds.Checked)
					Stats.Add(player.TotalRebounds.ToString());
				if (mnuFouls.Checked)
					Stats.Add(player.TotalFouls.ToString());
				if (mnuBlocks.Checked)
					Stats.Add(player.TotalBlocks.ToString());
				if (mnuTotalPoints.Checked)
					Stats.Add(player.TotalPoints.ToString());
				// The cell order here must match the column order in AddColumns exactly, or values
				// land under the wrong headers, so keep the two lists aligned when adding a stat.
				System.Windows.Forms.ListViewItem lvwItem = new System.Windows.Forms.ListViewItem((string[])Stats.ToArray(typeof(string)));
				lvwStats.Items.Add(lvwItem);
			}
		}

		/// <summary>
		/// Runs only on load and only sets flags to true, so every other stat starts unchecked,
		/// which is the MenuItem default.
		/// </summary>
		private void LoadColumnSettings()
		{
			// With these defaults the table opens with five columns: #, FG%, FT%, TotRb and TP.
			mnuNumber.Checked = true;
			mnuFGPercent.Checked = true;
			mnuFTPercent.Checked = true;
			mnuTotalRebounds.Checked = true;
			mnuTotalPoints.Checked = true;
		}

		/// <summary>
		/// Column order is fixed by this code, not by the order of the menus. For example, checking
		/// Assists on top of the defaults gives #, FG%, FT%, A, TotRb, TP, even though Assists sits
		/// in the Misc menu.
		/// </summary>
		private void AddColumns()
		{
			// Clearing first keeps repeated rebuilds from adding duplicate headers.
			lvwStats.Columns.Clear();
			if (mnuNumber.Checked)
			{
				chNumber = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chNumber);
				chNumber.Text = "#";
				chNumber.Width = 50;
			}
			if (mnuLastName.Checked)
			{
				chLastName = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chLastName);
				chLastName.Text = "Name";
				// Name is the only wider column, at 75; every other column is 50.
				chLastName.Width = 75;
			}
			if (mnu3sMade.Checked)
			{
				ch3sMade = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch3sMade);
				ch3sMade.Text = "3M";
				ch3sMade.Width = 50;
			}
			if (mnu3sAttempted.Checked)
			{
				ch3sAttempted = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch3sAttempted);
				ch3sAttempted.Text = "3A";
				ch3sAttempted.Width = 50;
			}
			if (mnu3Percent.Checked)
			{
				ch3Percent = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch3Percent);
				ch3Percent.Text = "3%";
				ch3Percent.Width = 50;
			}
			if (mnu2sMade.Checked)
			{
				ch2sMade = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch2sMade);
				ch2sMade.Text = "2M";
				ch2sMade.Width = 50;
			}
			if (mnu2sAttempted.Checked)
			{
				ch2sAttempted = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch2sAttempted);
				ch2sAttempted.Text = "2A";
				ch2sAttempted.Width = 50;
			}
			if (mnu2Percent.Checked)
			{
				ch2Percent = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(ch2Percent);
				ch2Percent.Text = "2%";
				ch2Percent.Width = 50;
			}
			if (mnuFGPercent.Checked)
			{
				chFGPercent = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chFGPercent);
				chFGPercent.Text = "FG%";
				chFGPercent.Width = 50;
			}
			if (mnuFTMade.Checked)
			{
				chFTMade = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chFTMade);
				chFTMade.Text = "FTM";
				chFTMade.Width = 50;
			}
			if (mnuFTAttempted.Checked)
			{
				chFTAttempted = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chFTAttempted);
				chFTAttempted.Text = "FTA";
				chFTAttempted.Width = 50;
			}
			if (mnuFTPercent.Checked)
			{
				chFTPercent = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chFTPercent);
				chFTPercent.Text = "FT%";
				chFTPercent.Width = 50;
			}
			if (mnuAssists.Checked)
			{
				chAssists = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chAssists);
				chAssists.Text = "A";
				chAssists.Width = 50;
			}
			if (mnuSteals.Checked)
			{
				chSteals = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chSteals);
				chSteals.Text = "S";
				chSteals.Width = 50;
			}
			if (mnuTurnovers.Checked)
			{
				chTurnovers = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chTurnovers);
				chTurnovers.Text = "TO";
				chTurnovers.Width = 50;
			}
			if (mnuORebound.Checked)
			{
				chORebounds = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chORebounds);
				chORebounds.Text = "OR";
				chORebounds.Width = 50;
			}
			if (mnuDRebound.Checked)
			{
				chDRebounds = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chDRebounds);
				chDRebounds.Text = "DR";
				chDRebounds.Width = 50;
			}
			if (mnuTotalRebounds.Checked)
			{
				chTotalRebounds = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chTotalRebounds);
				chTotalRebounds.Text = "TotRb";
				chTotalRebounds.Width = 50;
			}
			if (mnuFouls.Checked)
			{
				chFouls = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chFouls);
				chFouls.Text = "Fouls";
				chFouls.Width = 50;
			}
			if (mnuBlocks.Checked)
			{
				chBlocks = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chBlocks);
				chBlocks.Text = "Blocks";
				chBlocks.Width = 50;
			}
			if (mnuTotalPoints.Checked)
			{
				chTotalPoints = new System.Windows.Forms.ColumnHeader();
				lvwStats.Columns.Add(chTotalPoints);
				chTotalPoints.Text = "TP";
				chTotalPoints.Width = 50;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Every stat menu item's Click is wired to ViewMenuClick, and the Details item is wired to
		/// mnuPlayerStats_Click. The list view uses Details view with full-row select and sets no
		/// sorting, so rows stay in roster order.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwStats = new System.Windows.Forms.ListView();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuNumber = new System.Windows.Forms.MenuItem();
			this.mnuLastName = new System.Windows.Forms.MenuItem();
			this.mnuPlayerStats = new System.Windows.Forms.MenuItem();
			this.mnuFG = new System.Windows.Forms.MenuItem();
			this.mnu3sMade = new System.Windows.Forms.MenuItem();
			this.mnu3sAttempted = new System.Windows.Forms.MenuItem();
			this.mnu3Percent = new System.Windows.Forms.MenuItem();
			this.mnu2sMade = new System.Windows.Forms.MenuItem();
			this.mnu2sAttempted = new System.Windows.Forms.MenuItem();
			this.mnu2Percent = new System.Windows.Forms.MenuItem();
			this.mnuFGPercent = new System.Windows.Forms.MenuItem();
			this.mnuTotalPoints = new System.Windows.Forms.MenuItem();
			this.mnuFT = new System.Windows.Forms.MenuItem();
			this.mnuFTMade = new System.Windows.Forms.MenuItem();
			this.mnuFTAttempted = new System.Windows.Forms.MenuItem();
			this.mnuFTPercent = new System.Windows.Forms.MenuItem();
			this.mnuRebounds = new System.Windows.Forms.MenuItem();
			this.mnuORebound = new System.Windows.Forms.MenuItem();
			this.mnuDRebound = new System.Windows.Forms.MenuItem();
			this.mnuTotalRebounds = new System.Windows.Forms.MenuItem();
			this.mnuMisc = new System.Windows.Forms.MenuItem();
			this.mnuAssists = new System.Windows.Forms.MenuItem();
			
			this.mnuBlocks = new System.Windows.Forms.MenuItem();
			this.mnuFouls = new System.Windows.Forms.MenuItem();
			this.mnuSteals = new System.Windows.Forms.MenuItem();
			this.mnuTurnovers = new System.Windows.Forms.MenuItem();
			// 
			// lvwStats
			// 
			this.lvwStats.FullRowSelect = true;
			this.lvwStats.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwStats.Size = new System.Drawing.Size(240, 256);
			this.lvwStats.View = System.Windows.Forms.View.Details;
			this.lvwStats.ItemActivate += new System.EventHandler(this.lvwStats_ItemActivate);
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.Add(this.mnuView);
			this.mnuMain.MenuItems.Add(this.mnuFG);
			this.mnuMain.MenuItems.Add(this.mnuFT);
			this.mnuMain.MenuItems.Add(this.mnuRebounds);
			this.mnuMain.MenuItems.Add(this.mnuMisc);
			// 
			// mnuView
			// 
			this.mnuView.MenuItems.Add(this.mnuNumber);
			this.mnuView.MenuItems.Add(this.mnuLastName);
			
			
			this.mnuView.MenuItems.Add(this.mnuPlayerStats);
			this.mnuView.Text = "View";
			// 
			// mnuNumber
			// 
			this.mnuNumber.Text = "Number";
			this.mnuNumber.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuLastName
			// 
			this.mnuLastName.Text = "Lastname";
			this.mnuLastName.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuPlayerStats
			// 
			this.mnuPlayerStats.Text = "Details...";
			this.mnuPlayerStats.Click += new System.EventHandler(this.mnuPlayerStats_Click);
			// 
			// mnuFG
			// 
			this.mnuFG.MenuItems.Add(this.mnu3sMade);
			this.mnuFG.MenuItems.Add(this.mnu3sAttempted);
			this.mnuFG.MenuItems.Add(this.mnu3Percent);
			this.mnuFG.MenuItems.Add(this.mnu2sMade);
			this.mnuFG.MenuItems.Add(this.mnu2sAttempted);
			this.mnuFG.MenuItems.Add(this.mnu2Percent);
			this.mnuFG.MenuItems.Add(this.mnuFGPercent);
			this.mnuFG.MenuItems.Add(this.mnuTotalPoints);
			this.mnuFG.Text = "FG";
			// 
			// mnu3sMade
			// 
			this.mnu3sMade.Text = "3's Made";
			this.mnu3sMade.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnu3sAttempted
			// 
			this.mnu3sAttempted.Text = "3's Attempted";
			this.mnu3sAttempted.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnu3Percent
			// 
			this.mnu3Percent.Text = "3 %";
			this.mnu3Percent.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnu2sMade
			// 
			this.mnu2sMade.Text = "2's Made";
			this.mnu2sMade.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnu2sAttempted
			// 
			this.mnu2sAttempted.Text = "2's Attempted";
			this.mnu2sAttempted.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnu2Percent
			// 
			this.mnu2Percent.Text = "2 %";
			this.mnu2Percent.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuFGPercent
			// 
			this.mnuFGPercent.Text = "FG %";
			this.mnuFGPercent.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuTotalPoints
			// 
			this.mnuTotalPoints.Text = "Total Points";
			this.mnuTotalPoints.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuFT
			// 
			this.mnuFT.MenuItems.Add(this.mnuFTMade);
			this.mnuFT.MenuItems.Add(this.mnuFTAttempted);
			this.mnuFT.MenuItems.Add(this.mnuFTPercent);
			this.mnuFT.Text = "FT";
			// 
			// mnuFTMade
			// 
			this.mnuFTMade.Text = "Free Throws Made";
			this.mnuFTMade.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuFTAttempted
			// 
			this.mnuFTAttempted.Text = "Free Throws Attempted";
			this.mnuFTAttempted.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuFTPercent
			// 
			this.mnuFTPercent.Text = "Free Throw %";
			this.mnuFTPercent.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuRebounds
			// 
			this.mnuRebounds.MenuItems.Add(this.mnuORebound);
			this.mnuRebounds.MenuItems.Add(this.mnuDRebound);
			this.mnuRebounds.MenuItems.Add(this.mnuTotalRebounds);
			this.mnuRebounds.Text = "Rebounds";
			// 
			// mnuORebound
			// 
			this.mnuORebound.Text = "Offensive Rebounds";
			this.mnuORebound.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuDRebound
			// 
			this.mnuDRebound.Text = "Defensive Rebounds";
			this.mnuDRebound.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuTotalRebounds
			// 
			this.mnuTotalRebounds.Text = "Total Rebounds";
			this.mnuTotalRebounds.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuMisc
			// 
			this.mnuMisc.MenuItems.Add(this.mnuAssists);
			this.mnuMisc.MenuItems.Add(this.mnuBlocks);
			this.mnuMisc.MenuItems.Add(this.mnuFouls);
			this.mnuMisc.MenuItems.Add(this.mnuSteals);
			this.mnuMisc.MenuItems.Add(this.mnuTurnovers);
			this.mnuMisc.Text = "Misc";
			// 
			// mnuAssists
			// 
			this.mnuAssists.Text = "Assists";
			this.mnuAssists.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuBlocks
			// 
			this.mnuBlocks.Text = "Blocks";
			this.mnuBlocks.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuFouls
			// 
			this.mnuFouls.Text = "Fouls";
			this.mnuFouls.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuSteals
			// 
			this.mnuSteals.Text = "Steals";
			this.mnuSteals.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// mnuTurnovers
			// 
			this.mnuTurnovers.Text = "Turnovers";
			this.mnuTurnovers.Click += new System.EventHandler(this.ViewMenuClick);
			// 
			// frmStats
			// 
			this.Controls.Add(this.lvwStats);
			this.MaximizeBox = false;
			this.Menu = this.mnuMain;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.frmStats_Load);

		}
		#endregion

		/// <summary>
		/// The order matters: flags must be set before columns are built, and columns must exist
		/// before rows are loaded.
		/// </summary>
		private void frmStats_Load(object sender, System.EventArgs e)
		{
			try 
			{
				if (StatTeam == null)
				{
					clsApp.MsgOKOnly("No team to show stats for.");
					this.Close();
					return;
				}

				LoadColumnSettings();		
				// BeginUpdate and EndUpdate bracket the rebuild so the list is not redrawn after
				// each column and row is added.
				lvwStats.BeginUpdate();
				AddColumns();

				LoadStats();
				lvwStats.EndUpdate();
			}
			catch (Exception ex)

			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Shared handler for all stat menu items; the sender tells which flag to flip.
		/// </summary>
		private void ViewMenuClick(object sender, System.EventArgs e)
		{
			try 
			{
                // Shows a wait cursor during the rebuild; the finally block restores it even when
                // an error is caught.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				MenuItem ClickedMenu = (MenuItem)sender;
				// Flipping the flag first means the rebuild below already reflects the new choice.
				ClickedMenu.Checked = !ClickedMenu.Checked;

				lvwStats.BeginUpdate();
				// Columns and rows are both rebuilt because adding or removing one stat shifts
				// every later cell position.
				AddColumns();
				LoadStats();
				lvwStats.EndUpdate();

			}
			catch (Exception ex)

			{
				clsApp.MsgOKOnly(ex.Message);
			}
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }


		}

		private void mnuPlayerStats_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without a selection there is no row index to map to a player, so the handler
				// stops with a prompt.
				if (lvwStats.SelectedIndices.Count < 1)
				{
					clsApp.MsgOKOnly("Select a player.");
					return;
				}

				// The selected row index is used directly as the roster index, which holds because
				// LoadStats adds one row per player in roster order and the list is not sorted.
				Player StatPlayer = (Player)StatTeam.PlayerRoster[lvwStats.SelectedIndices[0]];
				frmPlayerStats frmStat = new frmPlayerStats(StatPlayer);
				frmStat.ShowDialog();

				// The table reloads only when the dialog reports a deletion; otherwise the rows
				// already shown are kept as they are.
				if (frmStat.StatDeleted == true)
				{
					lvwStats.BeginUpdate();
					AddColumns();
					LoadStats();
					lvwStats.EndUpdate();
				}
			}
			catch (Exception ex)

			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Activating a row does the same as choosing Details from the View menu.
		/// </summary>
		private void lvwStats_ItemActivate(object sender, System.EventArgs e)
		{
			mnuPlayerStats_Click(sender, e);
		}
	}
}
