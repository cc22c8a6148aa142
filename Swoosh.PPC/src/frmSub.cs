/*
 * Shows a substitution dialog with one checkbox list per team, where each row carries its Player
 * in Tag and starts checked if that player is on court. When OK is chosen, both lists are checked
 * for at most five ticked players before any team is changed. Each team's list is then compared
 * with the players' current court positions: unticked on-court players are benched, and ticked
 * bench players are started afterwards. Every change uses the stored period and time. Cancel and
 * the Bench All buttons leave the teams untouched; Bench All only clears ticks, which take effect
 * on OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Swoosh;

namespace Swoosh.PPC
{
	public class frmSub : System.Windows.Forms.Form
	{
	
		/// <summary>
		/// Passed unchanged to every BenchPlayer and StartPlayer call, so all substitutions made by
		/// one OK are recorded at the same period and time.
		/// </summary>
		private int mPeriod;
		private int mTime;

		private Team mHomeTeam;
		private Team mVisitingTeam;

		#region Designer generated data
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuOK;
		private System.Windows.Forms.MenuItem mnuCancel;
		private System.Windows.Forms.ListView lvwHomeTeam;
		private System.Windows.Forms.ColumnHeader chHomeTeamInGame;
		private System.Windows.Forms.ColumnHeader chHomeTeamPlayerNumber;
		private System.Windows.Forms.ListView lvwVisitingTeam;
		private System.Windows.Forms.ColumnHeader chVisitingTeamInGame;
		private System.Windows.Forms.Button cmdBenchAllHome;
		private System.Windows.Forms.Button cmdBenchAllVisitors;
		private System.Windows.Forms.Label lblHomeTeam;
		private System.Windows.Forms.Label lblVisitingTeam;
		private System.Windows.Forms.ColumnHeader chVisitingTeamLastName;
		private System.Windows.Forms.ColumnHeader chHomeTeamLastName;
		private System.Windows.Forms.ColumnHeader chVisitingTeamPlayerNumber;
		#endregion

		public Team HomeSubTeam
		{
			get
			{
				return mHomeTeam;
			}
		}

		public Team VisitingSubTeam
		{
			get
			{
				return mVisitingTeam;
			}
		}

		public frmSub(Team homeTeam, Team visitingTeam, int period, int time)
		{
			
			mPeriod = period;
			mTime = time;
			mHomeTeam = homeTeam;
			mVisitingTeam = visitingTeam;

			InitializeComponent();

			//Change Title
			this.Text = clsApp.AppTitle;

			// Initialize Screen components
			lblHomeTeam.Location = new Point(0, 0);
			// Pins both buttons to the bottom edge of the client area, so the list heights below
			// can be worked out from the buttons' top.
			cmdBenchAllHome.Top = this.ClientSize.Height - cmdBenchAllHome.Height;
			cmdBenchAllVisitors.Top = cmdBenchAllHome.Top;
			// Each list gets half the client width, and the visiting list is placed at the home
			// list's right edge, so the two sit side by side.
			lvwHomeTeam.Width = this.ClientSize.Width / 2;
			// The expression reduces to button top minus label bottom; for example, a button top
			// of 240 and a label bottom of 20 give a list height of 220.
			lvwHomeTeam.Height = this.ClientSize.Height - (this.ClientSize.Height - cmdBenchAllHome.Top) - lblHomeTeam.Bottom;
			lvwHomeTeam.Top = lblHomeTeam.Bottom;
			
			lvwHomeTeam.Left = lblHomeTeam.Left;
			lblHomeTeam.Width = lvwHomeTeam.Width;
			lblVisitingTeam.Top = lblHomeTeam.Top;
			lblVisitingTeam.Left = lblHomeTeam.Right;
			lvwVisitingTeam.Width = lvwHomeTeam.Width;
			lvwVisitingTeam.Height = lvwHomeTeam.Height;
			lvwVisitingTeam.Top = lvwHomeTeam.Top;
			lvwVisitingTeam.Left = lvwHomeTeam.Right;

			// Fill List Views
			FillListView(lvwHomeTeam, mHomeTeam);
			FillListView(lvwVisitingTeam, mVisitingTeam);

			// Centers each button under its list; with a list left of 0, width 120 and button
			// width 72, the button's left is 0 + 60 - 36 = 24.
			cmdBenchAllHome.Left = lvwHomeTeam.Left
				+ lvwHomeTeam.Width / 2 - cmdBenchAllHome.Width / 2;
			cmdBenchAllVisitors.Left = lvwVisitingTeam.Left
				+ lvwVisitingTeam.Width / 2 - cmdBenchAllVisitors.Width / 2;

			lblHomeTeam.Text = mHomeTeam.Name;
			lblVisitingTeam.Text = mVisitingTeam.Name;
		}

		/// <summary>
		/// Rebuilds the list from scratch for the given team; BeginUpdate and EndUpdate hold off
		/// redrawing while rows are added.
		/// </summary>
		private void FillListView(ListView lvw, Team team)
		{
			lvw.BeginUpdate();
			lvw.Items.Clear();
			
			TaggedItem item;

			foreach(Player p in team.PlayerRoster)
			{
				// The blank first column holds only the checkbox; the player is kept on the item
				// so mnuOK_Click can read it back from Tag.
				item = new TaggedItem("", p);
				item.SubItems.Add(p.JerseyNumber);
				item.SubItems.Add(p.LastName);

				// Only players already on court begin checked, so the checkboxes show who is
				// on court when the dialog opens.
				if (p.CurrentCourtPosition == Player.CourtPosition.OnCourt)
					item.Checked = true;
				else
					item.Checked = false;

				lvw.Items.Add(item);
			}

			lvw.EndUpdate();
		}

		#region Windows Form Designer generated code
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
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuOK = new System.Windows.Forms.MenuItem();
			this.mnuCancel = new System.Windows.Forms.MenuItem();
			this.lvwHomeTeam = new System.Windows.Forms.ListView();
			this.chHomeTeamInGame = new System.Windows.Forms.ColumnHeader();
			this.chHomeTeamPlayerNumber = new System.Windows.Forms.ColumnHeader();
			this.chHomeTeamLastName = new System.Windows.Forms.ColumnHeader();
			this.lvwVisitingTeam = new System.Windows.Forms.ListView();
			this.chVisitingTeamInGame = new System.Windows.Forms.ColumnHeader();
			this.chVisitingTeamPlayerNumber = new System.Windows.Forms.ColumnHeader();
			this.chVisitingTeamLastName = new System.Windows.Forms.ColumnHeader();
			this.cmdBenchAllHome = new System.Windows.Forms.Button();
			this.cmdBenchAllVisitors = new System.Windows.Forms.Button();
			this.lblHomeTeam = new System.Windows.Forms.Label();
			this.lblVisitingTeam = new System.Windows.Forms.Label();
			this.mnuMain.MenuItems.Add(this.mnuOK);
			this.mnuMain.MenuItems.Add(this.mnuCancel);
			this.mnuOK.Text = "OK";
			this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
			this.mnuCancel.Text = "Cancel";
			this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
			this.lvwHomeTeam.CheckBoxes = true;
			this.lvwHomeTeam.Columns.Add(this.chHomeTeamInGame);
			this.lvwHomeTeam.Columns.Add(this.chHomeTeamPlayerNumber);
			this.lvwHomeTeam.Columns.Add(this.chHomeTeamLastName);
			this.lvwHomeTeam.FullRowSelect = true;
			this.lvwHomeTeam.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwHomeTeam.Location = new System.Drawing.Point(16, 56);
			this.lvwHomeTeam.Size = new System.Drawing.Size(80, 176);
			this.lvwHomeTeam.View = System.Windows.Forms.View.Details;
			this.chHomeTeamInGame.Text = "";
			this.chHomeTeamInGame.Width = 30;
			this.chHomeTeamPlayerNumber.Text = "#";
			this.chHomeTeamPlayerNumber.Width = 30;
			this.chHomeTeamLastName.Text = "Name";
			this.chHomeTeamLastName.Width = 50;
			this.lvwVisitingTeam.CheckBoxes = true;
			this.lvwVisitingTeam.Columns.Add(this.chVisitingTeamInGame);
			this.lvwVisitingTeam.Columns.Add(this.chVisitingTeamPlayerNumber);
			this.lvwVisitingTeam.Columns.Add(this.chVisitingTeamLastName);
			this.lvwVisitingTeam.FullRowSelect = true;
			this.lvwVisitingTeam.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwVisitingTeam.Location = new System.Drawing.Point(136, 56);
			this.lvwVisitingTeam.Size = new System.Drawing.Size(72, 176);
			this.lvwVisitingTeam.View = System.Windows.Forms.View.Details;
			this.chVisitingTeamInGame.Text = "";
			this.chVisitingTeamInGame.Width = 30;
			this.chVisitingTeamPlayerNumber.Text = "#";
			this.chVisitingTeamPlayerNumber.Width = 30;
			this.chVisitingTeamLastName.Text = "Name";
			this.chVisitingTeamLastName.Width = 50;
			this.cmdBenchAllHome.Location = new System.Drawing.Point(16, 248);
			this.cmdBenchAllHome.Text = "Bench All";
			this.cmdBenchAllHome.Click += new System.EventHandler(this.cmdBenchAllHome_Click);
			this.cmdBenchAllVisitors.Location = new System.Drawing.Point(136, 240);
			this.cmdBenchAllVisitors.Text = "Bench All";
			this.cmdBenchAllVisitors.Click += new System.EventHandler(this.cmdBenchAllVisitors_Click);
			this.lblHomeTeam.Location = new System.Drawing.Point(8, 8);
			this.lblHomeTeam.Text = "Home Team";
			this.lblVisitingTeam.Location = new System.Drawing.Point(128, 8);
			this.lblVisitingTeam.Text = "Visiting Team";
			this.ControlBox = false;
			this.Controls.Add(this.lblVisitingTeam);
			this.Controls.Add(this.lblHomeTeam);
			this.Controls.Add(this.cmdBenchAllVisitors);
			this.Controls.Add(this.cmdBenchAllHome);
			this.Controls.Add(this.lvwVisitingTeam);
			this.Controls.Add(this.lvwHomeTeam);
			this.Menu = this.mnuMain;
		}
		#endregion

		/// <summary>
		/// Setting DialogResult closes the modal dialog without touching either team.
		/// </summary>
		private void mnuCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void mnuOK_Click(object sender, System.EventArgs e)
		{
			// Both rosters are validated before any substitution, so a rejected count leaves both
			// teams unchanged.
			try
			{
                
                //Validate number of starters for each team.
				if (!ValidateRosters(lvwHomeTeam))
				{
					clsApp.MsgOKOnly("Only select 5 players for " + mHomeTeam.Name + ".");
					lvwHomeTeam.Focus();
					return;
				}

                
				if (!ValidateRosters(lvwVisitingTeam))
				{
					clsApp.MsgOKOnly("Only select 5 players for " + mVisitingTeam.Name + ".");
					lvwVisitingTeam.Focus();
					return;
				}

				//Figure out who wants to come into the game. get and set all at once
				//so that substitution count doesn't get messed up.
				ArrayList orderedHomePlayers = new ArrayList();
				// Benching happens during the scan while starts are only collected, so every
				// outgoing player leaves before any incoming player is started.
				foreach(TaggedItem item in lvwHomeTeam.Items)
				{
					Player p = (Player)item.Tag;

					if (p.CurrentCourtPosition == Player.CourtPosition.Bench
						&& item.Checked == true)
						orderedHomePlayers.Add(p);
					else if (p.CurrentCourtPosition == Player.CourtPosition.OnCourt
						&& item.Checked == false)
						mHomeTeam.BenchPlayer(p, mPeriod, mTime);
				}

				//Put them in the game
				foreach(Player p in orderedHomePlayers)
					mHomeTeam.StartPlayer(p, mPeriod, mTime);

				
				// ------- Visiting Team Substitutions -------
                ArrayList orderedVisitingPlayers = new ArrayList();
				foreach(TaggedItem item in lvwVisitingTeam.Items)
				{
					Player p = (Player)item.Tag;

					if (p.CurrentCourtPosition == Player.CourtPosition.Bench
						&& item.Checked == true)
						orderedVisitingPlayers.Add(p);
					else if (p.CurrentCourtPosition == Player.CourtPosition.OnCourt
						&& item.Checked == false)
						mVisitingTeam.BenchPlayer(p, mPeriod, mTime);
				}

				foreach(Player p in orderedVisitingPlayers)
					mVisitingTeam.StartPlayer(p, mPeriod, mTime);

                //If made it this far, dialog result is OK.
				DialogResult = DialogResult.OK;
			}
			catch(Exception ex)
			{
				// DialogResult stays unset, so the dialog remains open; any bench or start calls
				// made before the exception stay applied.
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Counts checked rows and returns false as soon as a sixth is found, so any count from
		/// zero to five passes and the byte counter never goes past six.
		/// </summary>
		private bool ValidateRosters(ListView lvw)
		{
			byte _NumberOfPlayersOnCourt = 0;

			foreach(ListViewItem item in lvw.Items)
			{
				if (item.Checked)
					_NumberOfPlayersOnCourt++;

				if (_NumberOfPlayersOnCourt > 5)
				{
                    return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only clears the ticks; the team's players keep their court positions until OK applies
		/// the list.
		/// </summary>
		private void cmdBenchAllHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				lvwHomeTeam.BeginUpdate();
				foreach(ListViewItem item in lvwHomeTeam.Items)
				{
					item.Checked = false;
				}
				lvwHomeTeam.EndUpdate();
			}
			catch(Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Same as the home button, for the visiting list.
		/// </summary>
		private void cmdBenchAllVisitors_Click(object sender, System.EventArgs e)
		{
			try
			{
				lvwVisitingTeam.BeginUpdate();
				foreach(ListViewItem item in lvwVisitingTeam.Items)
				{
					item.Checked = false;
				}
				lvwVisitingTeam.EndUpdate();
			}
			catch(Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
	}
}
