/*
 * Runs a courtside scoring screen for a basketball game. The menus create or open a game file, ten
 * buttons pick one of up to five on-court players per team, and stat buttons or a tap on a court
 * control add a timestamped stat to the selected player's lists. Opening a game must go through
 * ResetForm and then EnableUI(true), because nearly every handler reads mGame, mCourt and the ten
 * slot fields that ResetForm fills. Players report changes back through StatAdded, StatRemoved and
 * ScoreChange, which refresh the labels, the single undo target and the unsaved-changes flag. The
 * court control feeds the clock through ClockTick, and the period button benches and restarts the
 * current line-up around each period change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Swoosh;

namespace Swoosh.PPC
{
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by New Game and Open Game, which both ask this before replacing a game that has
		/// unsaved changes.
		/// </summary>
		private const string mcWishToSave = "Do you want to save changes to the current game?";
		/// <summary>
		/// Set by stat additions, removals and period changes, and cleared only after a successful
		/// save or a fresh open; the New and Open menus prompt only while it is true.
		/// </summary>
		private bool mSaveRequired;
		/// <summary>
		/// The single stat that Undo can remove, taken from the last StatAdded event; it is null
		/// again after an undo.
		/// </summary>
		private Stat mLastStat;
		/// <summary>
		/// The player whose list mLastStat is removed from, captured when the stat was added so it
		/// stays paired with mLastStat.
		/// </summary>
		private Player mUndoPlayer;
		/// <summary>
		/// Created in ResetForm for each opened game and added to Controls there; it is null until
		/// the first game is opened, which is why the stat controls start disabled.
		/// </summary>
		private Court mCourt;
		private Game mGame;
		/// <summary>
		/// The game file that Save writes to; it is set from the New Game form or the open dialog,
		/// and an empty value makes SaveGame ask for a path.
		/// </summary>
		private string mFileName;
		/// <summary>
		/// The player that stat buttons and court taps act on; it is null after each game opens,
		/// and those handlers then show "Select a player." instead of recording.
		/// </summary>
		private Player mCurrentPlayer;
		/// <summary>
		/// Home slot fields map one-to-one to the five home buttons and are refilled by
		/// ResetHomePlayerButtons; a null slot means its button is disabled.
		/// </summary>
		private Player mHomePlayer1;
		private Player mHomePlayer2;
		private Player mHomePlayer3;
		private Player mHomePlayer4;
		private Player mHomePlayer5;
		/// <summary>
		/// Visitor slot fields work like the home ones and are refilled by
		/// ResetVisitingPlayerButtons; the period change benches and restarts exactly the players
		/// held here.
		/// </summary>
		private Player mVisitingPlayer1;
		private Player mVisitingPlayer2;
		private Player mVisitingPlayer3;
		private Player mVisitingPlayer4;
		private Player mVisitingPlayer5;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.Button cmdMake;
		private System.Windows.Forms.Button cmdMiss;
		private System.Windows.Forms.Button cmdHomePlayer1;
		private System.Windows.Forms.Button cmdHomePlayer2;
		private System.Windows.Forms.Button cmdHomePlayer3;
		private System.Windows.Forms.Button cmdHomePlayer4;
		private System.Windows.Forms.Button cmdHomePlayer5;
		private System.Windows.Forms.Button cmdVisitorPlayer5;
		private System.Windows.Forms.Button cmdVisitorPlayer4;
		private System.Windows.Forms.Button cmdVisitorPlayer3;
		private System.Windows.Forms.Button cmdVisitorPlayer2;
		private System.Windows.Forms.Button cmdVisitorPlayer1;
		private System.Windows.Forms.Button cmdMadeFreeThrow;
		private System.Windows.Forms.Label lblVisitorScore;
		private System.Windows.Forms.Button cmdMissedFreeThrow;
		private System.Windows.Forms.Button cmdSteal;
		private System.Windows.Forms.Button cmdTurnover;
		private System.Windows.Forms.Button cmdFoul;
		private System.Windows.Forms.MenuItem mnuNewTeam;
		private System.Windows.Forms.MenuItem mnuNewGame;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuOpenGame;
		private System.Windows.Forms.MenuItem mnuOpenTeam;
		private System.Windows.Forms.Button cmdORebound;
		private System.Windows.Forms.Button cmdDRebound;
		private System.Windows.Forms.MenuItem mnuHomeStats;
		private System.Windows.Forms.MenuItem mnuVisitorStats;
		private System.Windows.Forms.Button cmdBlock;
		private System.Windows.Forms.Label lblLastStat;
		private System.Windows.Forms.MenuItem mnuTeamSummary;
		private System.Windows.Forms.Button cmdUndo;
		private System.Windows.Forms.Button cmdAssist;
		private System.Windows.Forms.Label lblVisitor;
		private System.Windows.Forms.Label lblHome;
		private System.Windows.Forms.Button cmdClock;
		private System.Windows.Forms.Button cmdPeriod;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuTeam;
		private System.Windows.Forms.MenuItem mnuGame;
		private System.Windows.Forms.Label lblClock;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.MenuItem mnuProductRegistration;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuSubs;
		private System.Windows.Forms.Label lblHomeScore;
		/// <summary>
		/// Back colour of the selected player's button; the other player buttons return to their
		/// team colour whenever a selection is made.
		/// </summary>
		private Color mActiveButtonColor = Color.LightBlue;

		#region Constructor

		public frmMain()
		{
			try
			{
				// Must run first, because EnableUI walks this.Controls and this.Menu, which are
				// only filled and assigned at the end of InitializeComponent.
				InitializeComponent();

				// No game is loaded yet, so New Game and Open Game skip the save prompt on first
				// use.
				mSaveRequired = false;
				this.Text = clsApp.AppTitle;

				// Before any game is loaded, mGame is null, so every control that reads it is
				// disabled here.
				EnableUI(false);
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Only base disposal is done here; the court control is a child in Controls once a game is
		/// open, so it goes with the form's own controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Builds the menu tree and places every control at fixed pixel positions in a 240 by 268
        /// client area: home buttons in a column at x 0 and visitor buttons at x 184, rows 24
        /// apart. The court is not created here; ResetForm places it in the gap between the two
        /// columns. Clock and period buttons start enabled, but the constructor's EnableUI(false)
        /// turns them off again.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new MainMenu();
			this.mnuTeam = new MenuItem();
			this.mnuNewTeam = new MenuItem();
			this.mnuOpenTeam = new MenuItem();
			this.mnuGame = new MenuItem();
			this.mnuNewGame = new MenuItem();
			this.mnuOpenGame = new MenuItem();
			this.mnuSave = new MenuItem();
			this.mnuView = new MenuItem();
			this.mnuVisitorStats = new MenuItem();
			this.mnuHomeStats = new MenuItem();
			this.mnuTeamSummary = new MenuItem();
			this.mnuSubs = new MenuItem();
			this.mnuHelp = new MenuItem();
			this.mnuAbout = new MenuItem();
			this.mnuProductRegistration = new MenuItem();
			this.cmdHomePlayer1 = new Button();
			this.cmdHomePlayer2 = new Button();
			this.cmdHomePlayer3 = new Button();
			this.cmdHomePlayer4 = new Button();
			this.cmdHomePlayer5 = new Button();
			this.cmdMake = new Button();
			this.cmdMiss = new Button();
			this.lblHomeScore = new Label();
			this.cmdVisitorPlayer5 = new Button();
			this.cmdVisitorPlayer4 = new Button();
			this.cmdVisitorPlayer3 = new Button();
			this.cmdVisitorPlayer2 = new Button();
			this.cmdVisitorPlayer1 = new Button();
			this.cmdMadeFreeThrow = new Button();
			this.lblVisitorScore = new Label();
			this.cmdMissedFreeThrow = new Button();
			this.cmdORebound = new Button();
			this.cmdSteal = new Button();
			this.cmdTurnover = new Button();
			this.cmdFoul = new Button();
			this.cmdDRebound = new Button();
			this.cmdBlock = new Button();
			this.lblLastStat = new Label();
			this.cmdUndo = new Button();
			this.cmdAssist = new Button();
			this.lblVisitor = new Label();
			this.lblHome = new Label();
			this.cmdClock = new Button();
			this.cmdPeriod = new Button();
			this.lblClock = new Label();
			this.lblPeriod = new Label();
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.Add(this.mnuTeam);
            this.mnuMain.MenuItems.Add(this.mnuGame);
            this.mnuMain.MenuItems.Add(this.mnuView);
            this.mnuMain.MenuItems.Add(this.mnuSubs);
            this.mnuMain.MenuItems.Add(this.mnuHelp);
            // 
            // mnuTeam
            // 
            this.mnuTeam.MenuItems.Add(this.mnuNewTeam);
            this.mnuTeam.MenuItems.Add(this.mnuOpenTeam);

            this.mnuTeam.Text = "Team";
            // 
            // mnuNewTeam
            // 
            this.mnuNewTeam.Text = "New Team";
            this.mnuNewTeam.Click += new System.EventHandler(this.mnuNewTeam_Click);

            // 
            // mnuOpenTeam
            // 
            this.mnuOpenTeam.Text = "Open Team";
            this.mnuOpenTeam.Click += new System.EventHandler(this.mnuOpenTeam_Click);

            // 
            // mnuGame
            // 
            this.mnuGame.MenuItems.Add(this.mnuNewGame);
            this.mnuGame.MenuItems.Add(this.mnuOpenGame);
            this.mnuGame.MenuItems.Add(this.mnuSave);

            this.mnuGame.Text = "Game";
            // 
            // mnuNewGame
            // 
            this.mnuNewGame.Text = "New Game";
            this.mnuNewGame.Click += new System.EventHandler(this.mnuNewGame_Click);

            // 
            // mnuOpenGame
            // 
            this.mnuOpenGame.Text = "Open Game";
            this.mnuOpenGame.Click += new System.EventHandler(this.mnuOpenGame_Click);

            // 
            // mnuSave
            // 
            this.mnuSave.Text = "Save Game";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);

            // 
            // mnuView
            // 
            this.mnuView.Enabled = false;
            this.mnuView.MenuItems.Add(this.mnuVisitorStats);
            this.mnuView.MenuItems.Add(this.mnuHomeStats);
            this.mnuView.MenuItems.Add(this.mnuTeamSummary);

            this.mnuView.Text = "View";
            // 
            // mnuVisitorStats
            // 
            this.mnuVisitorStats.Text = "Visitor Stats";
            this.mnuVisitorStats.Click += new System.EventHandler(this.mnuVisitorStats_Click);

            // 
            // mnuHomeStats
            // 
            this.mnuHomeStats.Text = "Home Stats";
            this.mnuHomeStats.Click += new System.EventHandler(this.mnuHomeStats_Click);

            // 
            // mnuTeamSummary
            // 
            this.mnuTeamSummary.Text = "Team Summary";
            this.mnuTeamSummary.Click += new System.EventHandler(this.mnuTeamSummary_Click);

            // 
            // mnuSubs
            // 
            this.mnuSubs.Text = "Sub";
            this.mnuSubs.Click += new System.EventHandler(this.mnuSubs_Click);

            // 
            // mnuHelp
            // 
            this.mnuHelp.MenuItems.Add(this.mnuAbout);
            this.mnuHelp.MenuItems.Add(this.mnuProductRegistration);

            this.mnuHelp.Text = "Help";

            // 
            // mnuAbout
            // 
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);

            // 
            // mnuProductRegistration
            // 
            this.mnuProductRegistration.Text = "Product Registration";
            this.mnuProductRegistration.Click += new System.EventHandler(this.mnuProductRegistration_Click);

            // 
            // cmdHomePlayer1
            // 
            this.cmdHomePlayer1.Enabled = false;
            this.cmdHomePlayer1.Size = new System.Drawing.Size(49, 20);
            this.cmdHomePlayer1.Text = "#1";
            this.cmdHomePlayer1.Click += new System.EventHandler(this.cmdHomePlayer1_Click);

            // 
            // cmdHomePlayer2
            // 
            this.cmdHomePlayer2.Enabled = false;
            this.cmdHomePlayer2.Location = new System.Drawing.Point(0, 24);
            this.cmdHomePlayer2.Size = new System.Drawing.Size(49, 20);
            this.cmdHomePlayer2.Text = "#2";
            this.cmdHomePlayer2.Click += new System.EventHandler(this.cmdHomePlayer2_Click);

            // 
            // cmdHomePlayer3
            // 
            this.cmdHomePlayer3.Enabled = false;
            this.cmdHomePlayer3.Location = new System.Drawing.Point(0, 48);
            this.cmdHomePlayer3.Size = new System.Drawing.Size(49, 20);
            this.cmdHomePlayer3.Text = "#3";
            this.cmdHomePlayer3.Click += new System.EventHandler(this.cmdHomePlayer3_Click);

            // 
            // cmdHomePlayer4
            // 
            this.cmdHomePlayer4.Enabled = false;
            this.cmdHomePlayer4.Location = new System.Drawing.Point(0, 72);
            this.cmdHomePlayer4.Size = new System.Drawing.Size(49, 20);
            this.cmdHomePlayer4.Text = "#4";
            this.cmdHomePlayer4.Click += new System.EventHandler(this.cmdHomePlayer4_Click);

            // 
            // cmdHomePlayer5
            // 
            this.cmdHomePlayer5.Enabled = false;
            this.cmdHomePlayer5.Location = new System.Drawing.Point(0, 96);
            this.cmdHomePlayer5.Size = new System.Drawing.Size(49, 20);
            this.cmdHomePlayer5.Text = "#5";
            this.cmdHomePlayer5.Click += new System.EventHandler(this.cmdHomePlayer5_Click);

            // 
            // cmdMake
            // 
            this.cmdMake.Enabled = false;
            this.cmdMake.Location = new System.Drawing.Point(48, 0);
            this.cmdMake.Text = "Make";
            this.cmdMake.Click += new System.EventHandler(this.cmdMake_Click);

            // 
            // cmdMiss
            // 
            this.cmdMiss.Enabled = false;
            this.cmdMiss.Location = new System.Drawing.Point(120, 0);
            this.cmdMiss.Text = "Miss";
            this.cmdMiss.Click += new System.EventHandler(this.cmdMiss_Click);

            // 
            // lblHomeScore
            // 
            this.lblHomeScore.Enabled = false;
            this.lblHomeScore.Location = new System.Drawing.Point(0, 248);
            this.lblHomeScore.Size = new System.Drawing.Size(32, 20);
            this.lblHomeScore.Text = "000";

            // 
            // cmdVisitorPlayer5
            // 
            this.cmdVisitorPlayer5.Enabled = false;
            this.cmdVisitorPlayer5.Location = new System.Drawing.Point(184, 96);
            this.cmdVisitorPlayer5.Size = new System.Drawing.Size(49, 20);
            this.cmdVisitorPlayer5.Text = "#5";
            this.cmdVisitorPlayer5.Click += new System.EventHandler(this.cmdVisitorPlayer5_Click);

            // 
            // cmdVisitorPlayer4
            // 
            this.cmdVisitorPlayer4.Enabled = false;
            this.cmdVisitorPlayer4.Location = new System.Drawing.Point(184, 72);
            this.cmdVisitorPlayer4.Size = new System.Drawing.Size(49, 20);
            this.cmdVisitorPlayer4.Text = "#4";
            this.cmdVisitorPlayer4.Click += new System.EventHandler(this.cmdVisitorPlayer4_Click);

            // 
            // cmdVisitorPlayer3
            // 
            this.cmdVisitorPlayer3.Enabled = false;
            this.cmdVisitorPlayer3.Location = new System.Drawing.Point(184, 48);
            this.cmdVisitorPlayer3.Size = new System.Drawing.Size(49, 20);
            this.cmdVisitorPlayer3.Text = "#3";
            this.cmdVisitorPlayer3.Click += new System.EventHandler(this.cmdVisitorPlayer3_Click);

            // 
            // cmdVisitorPlayer2
            // 
            this.cmdVisitorPlayer2.Enabled = false;
            this.cmdVisitorPlayer2.Location = new System.Drawing.Point(184, 24);
            this.cmdVisitorPlayer2.Size = new System.Drawing.Size(49, 20);
            this.cmdVisitorPlayer2.Text = "#2";
            this.cmdVisitorPlayer2.Click += new System.EventHandler(this.cmdVisitorPlayer2_Click);

            // 
            // cmdVisitorPlayer1
            // 
            this.cmdVisitorPlayer1.Enabled = false;
            this.cmdVisitorPlayer1.Location = new System.Drawing.Point(184, 0);
            this.cmdVisitorPlayer1.Size = new System.Drawing.Size(49, 20);
            this.cmdVisitorPlayer1.Text = "#1";
            this.cmdVisitorPlayer1.Click += new System.EventHandler(this.cmdVisitorPlayer1_Click);

            // 
            // cmdMadeFreeThrow
            // 
            this.cmdMadeFreeThrow.Enabled = false;
            this.cmdMadeFreeThrow.Location = new System.Drawing.Point(24, 152);
            this.cmdMadeFreeThrow.Size = new System.Drawing.Size(64, 20);
            this.cmdMadeFreeThrow.Text = "Made FT";
            this.cmdMadeFreeThrow.Click += new System.EventHandler(this.cmdMadeFreeThrow_Click);

            // 
            // lblVisitorScore
            // 
            this.lblVisitorScore.Enabled = false;
            this.lblVisitorScore.Location = new System.Drawing.Point(0, 224);
            this.lblVisitorScore.Size = new System.Drawing.Size(32, 20);
            this.lblVisitorScore.Text = "000";

            // 
            // cmdMissedFreeThrow
            // 
            this.cmdMissedFreeThrow.Enabled = false;
            this.cmdMissedFreeThrow.Location = new System.Drawing.Point(88, 152);
            this.cmdMissedFreeThrow.Size = new System.Drawing.Size(64, 20);
            this.cmdMissedFreeThrow.Text = "Miss FT";
            this.cmdMissedFreeThrow.Click += new System.EventHandler(this.cmdMissedFreeThrow_Click);

            // 
            // cmdORebound
            // 
            this.cmdORebound.Enabled = false;
            this.cmdORebound.Location = new System.Drawing.Point(120, 128);
            this.cmdORebound.Size = new System.Drawing.Size(80, 20);
            this.cmdORebound.Text = "Off Reb";
            this.cmdORebound.Click += new System.EventHandler(this.cmdORebound_Click);

            // 
            // cmdSteal
            // 
            this.cmdSteal.Enabled = false;
            this.cmdSteal.Location = new System.Drawing.Point(120, 176);
            this.cmdSteal.Size = new System.Drawing.Size(55, 20);
            this.cmdSteal.Text = "Steal";
            this.cmdSteal.Click += new System.EventHandler(this.cmdSteal_Click);

            // 
            // cmdTurnover
            // 
            this.cmdTurnover.Enabled = false;
            this.cmdTurnover.Location = new System.Drawing.Point(176, 176);
            this.cmdTurnover.Size = new System.Drawing.Size(55, 20);
            this.cmdTurnover.Text = "TO";
            this.cmdTurnover.Click += new System.EventHandler(this.cmdTurnover_Click);

            // 
            // cmdFoul
            // 
            this.cmdFoul.Enabled = false;
            this.cmdFoul.Location = new System.Drawing.Point(152, 152);
            this.cmdFoul.Size = new System.Drawing.Size(64, 20);
            this.cmdFoul.Text = "Foul";
            this.cmdFoul.Click += new System.EventHandler(this.cmdFoul_Click);

            // 
            // cmdDRebound
            // 
            this.cmdDRebound.Enabled = false;
            this.cmdDRebound.Location = new System.Drawing.Point(40, 128);
            this.cmdDRebound.Size = new System.Drawing.Size(80, 20);
            this.cmdDRebound.Text = "Def Reb";
            this.cmdDRebound.Click += new System.EventHandler(this.cmdDRebound_Click);

            // 
            // cmdBlock
            // 
            this.cmdBlock.Enabled = false;
            this.cmdBlock.Location = new System.Drawing.Point(64, 176);
            this.cmdBlock.Size = new System.Drawing.Size(55, 20);
            this.cmdBlock.Text = "Block";
            this.cmdBlock.Click += new System.EventHandler(this.cmdBlock_Click);

            // 
            // lblLastStat
            // 
            this.lblLastStat.Location = new System.Drawing.Point(8, 200);
            this.lblLastStat.Size = new System.Drawing.Size(144, 20);
            this.lblLastStat.Text = "Last Stat";

            // 
            // cmdUndo
            // 
            this.cmdUndo.Enabled = false;
            this.cmdUndo.Location = new System.Drawing.Point(152, 200);
            this.cmdUndo.Size = new System.Drawing.Size(80, 20);
            this.cmdUndo.Text = "Undo";
            this.cmdUndo.Click += new System.EventHandler(this.cmdUndo_Click);

            // 
            // cmdAssist
            // 
            this.cmdAssist.Enabled = false;
            this.cmdAssist.Location = new System.Drawing.Point(8, 176);
            this.cmdAssist.Size = new System.Drawing.Size(55, 20);
            this.cmdAssist.Text = "Assist";
            this.cmdAssist.Click += new System.EventHandler(this.cmdAssist_Click);

            // 
            // lblVisitor
            // 
            this.lblVisitor.Location = new System.Drawing.Point(32, 224);
            this.lblVisitor.Size = new System.Drawing.Size(96, 20);
            this.lblVisitor.Text = "Visitor";

            // 
            // lblHome
            // 
            this.lblHome.Location = new System.Drawing.Point(32, 248);
            this.lblHome.Size = new System.Drawing.Size(96, 20);
            this.lblHome.Text = "Home";

            // 
            // cmdClock
            // 
            this.cmdClock.Location = new System.Drawing.Point(128, 240);
            this.cmdClock.Size = new System.Drawing.Size(56, 20);
            this.cmdClock.Text = "##:##";
            this.cmdClock.Click += new System.EventHandler(this.cmdClock_Click);

            // 
            // cmdPeriod
            // 
            this.cmdPeriod.Location = new System.Drawing.Point(184, 240);
            this.cmdPeriod.Size = new System.Drawing.Size(48, 20);
            this.cmdPeriod.Text = "###";
            this.cmdPeriod.Click += new System.EventHandler(this.cmdPeriod_Click);

            // 
            // lblClock
            // 
            this.lblClock.Location = new System.Drawing.Point(128, 224);
            this.lblClock.Size = new System.Drawing.Size(56, 16);
            this.lblClock.Text = "Clock";
            this.lblClock.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new System.Drawing.Point(184, 224);
            this.lblPeriod.Size = new System.Drawing.Size(48, 16);
            this.lblPeriod.Text = "Per";
            this.lblPeriod.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // 
            // frmMain
            // 
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.lblClock);
            this.Controls.Add(this.cmdPeriod);
            this.Controls.Add(this.cmdClock);
            this.Controls.Add(this.lblHome);
            this.Controls.Add(this.lblVisitor);
            this.Controls.Add(this.cmdAssist);
            this.Controls.Add(this.cmdUndo);
            this.Controls.Add(this.lblLastStat);
            this.Controls.Add(this.cmdBlock);
            this.Controls.Add(this.cmdDRebound);
            this.Controls.Add(this.cmdFoul);
            this.Controls.Add(this.cmdTurnover);
            this.Controls.Add(this.cmdSteal);
            this.Controls.Add(this.cmdORebound);
            this.Controls.Add(this.cmdMissedFreeThrow);
            this.Controls.Add(this.lblVisitorScore);
            this.Controls.Add(this.cmdMadeFreeThrow);
            this.Controls.Add(this.cmdVisitorPlayer5);
            this.Controls.Add(this.cmdVisitorPlayer4);
            this.Controls.Add(this.cmdVisitorPlayer3);
            this.Controls.Add(this.cmdVisitorPlayer2);
            this.Controls.Add(this.cmdVisitorPlayer1);
            this.Controls.Add(this.lblHomeScore);
            this.Controls.Add(this.cmdMiss);
            this.Controls.Add(this.cmdMake);
            this.Controls.Add(this.cmdHomePlayer5);
            this.Controls.Add(this.cmdHomePlayer4);
            this.Controls.Add(this.cmdHomePlayer3);
            this.Controls.Add(this.cmdHomePlayer2);
            this.Controls.Add(this.cmdHomePlayer1);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Menu = this.mnuMain;
            this.Text = "Swoosh";
            this.Load += new System.EventHandler(this.frmMain_Load);

        }
        #endregion

        #region Main
		/// <summary>
		/// Application.Run shows the form and keeps processing its messages until the form closes.
		/// </summary>
		static void Main() 
		{
			Application.Run(new frmMain());
		}
		#endregion

		#region UpdateScoreChange
		/// <summary>
		/// Subscribes this form to every player's score and stat events on both rosters. It is
		/// called once per opened game, and each open builds a new Game, so the rosters are fresh
		/// objects.
		/// </summary>
		private void UpdateScoreChange()
		{
			// Home and visiting players get the same three handlers; Player_ScoreChange later
			// decides which label to update by checking roster membership.
			foreach (Player player in mGame.HomeTeam.PlayerRoster)
			{
				player.ScoreChange += new ScoreChangeHandler(Player_ScoreChange);
				player.StatAdded += new StatAddedHandler(Player_StatAdded);
				player.StatRemoved += new StatRemovedHandler(Player_StatRemoved);
			}

			foreach (Player player in mGame.VisitingTeam.PlayerRoster)
			{
				player.ScoreChange += new ScoreChangeHandler(Player_ScoreChange);
				player.StatAdded += new StatAddedHandler(Player_StatAdded);
				player.StatRemoved += new StatRemovedHandler(Player_StatRemoved);
			}
		}
		#endregion

		#region ResetHomePlayerButtons
        /// <summary>
        /// Fills the five home slots with on-court players in roster sort order. Any on-court
        /// player beyond the fifth gets no button. Empty slots show "##" and are disabled so they
        /// cannot be selected.
        /// </summary>
        private void ResetHomePlayerButtons()
        {
            // Slots are cleared first so a player who has left the court keeps no button; each
            // on-court player then fills the first empty slot in the chain below.
            mHomePlayer1 = null;
            mHomePlayer2 = null;
            mHomePlayer3 = null;
            mHomePlayer4 = null;
            mHomePlayer5 = null;

			// Sorting first keeps the slot order stable between refreshes, so the same player
			// tends to keep the same button.
			mGame.HomeTeam.PlayerRoster.Sort();
            foreach (Player player in mGame.HomeTeam.PlayerRoster)
            {
                if (player.CurrentCourtPosition == Player.CourtPosition.OnCourt)
                {
                    if (mHomePlayer1 == null)
                    {
                        mHomePlayer1 = player;
                    }
                    else if (mHomePlayer2 == null)
                    {
                        mHomePlayer2 = player;
                    }
                    else if (mHomePlayer3 == null)
                    {
                        mHomePlayer3 = player;
                    }
                    else if (mHomePlayer4 == null)
                    {
                        mHomePlayer4 = player;
                    }
                    else if (mHomePlayer5 == null)
                    {
                        mHomePlayer5 = player;
                    }
                }
            }

            // Each filled slot shows the player's jersey number as its caption, so the button text
            // is what identifies the player during play.
            if (mHomePlayer1 != null)
            {
                cmdHomePlayer1.Text = mHomePlayer1.JerseyNumber;
                cmdHomePlayer1.Enabled = true;
            }
            else
            {
                cmdHomePlayer1.Text = "##";
                cmdHomePlayer1.Enabled = false;
            }

            if (mHomePlayer2 != null)
            {
                cmdHomePlayer2.Text = mHomePlayer2.JerseyNumber;
                cmdHomePlayer2.Enabled = true;
            }
            else
            {
                cmdHomePlayer2.Text = "##";
                cmdHomePlayer2.Enabled = false;
            }

            if (mHomePlayer3 != null)
            {
                cmdHomePlayer3.Text = mHomePlayer3.JerseyNumber;
                cmdHomePlayer3.Enabled = true;
            }
            else
            {
                cmdHomePlayer3.Text = "##";
                cmdHomePlayer3.Enabled = false;
            }

            if (mHomePlayer4 != null)
            {
                cmdHomePlayer4.Text = mHomePlayer4.JerseyNumber;
                cmdHomePlayer4.Enabled = true;
            }
            else
            {
                cmdHomePlayer4.Text = "##";
                cmdHomePlayer4.Enabled = false;
            }

            if (mHomePlayer5 != null)
            {
                cmdHomePlayer5.Text = mHomePlayer5.JerseyNumber;
                cmdHomePlayer5.Enabled = true;
            }
            else
            {
                cmdHomePlayer5.Text = "##";
                cmdHomePlayer5.Enabled = false;
            }

            // Reset player/button color
            ResetHomePlayerButtonColor();
        }
		#endregion

		#region ResetVisitingPlayerButtons
        /// <summary>
        /// Same as the home version for the visiting roster: first five on-court players in sort
        /// order, with unused slots disabled and shown as "##".
        /// </summary>
        private void ResetVisitingPlayerButtons()
        {
            // Clearing all five slots before the loop means a roster with fewer than five on-court
            // players leaves the later slots null and their buttons disabled.
            mVisitingPlayer1 = null;
            mVisitingPlayer2 = null;
            mVisitingPlayer3 = null;
            mVisitingPlayer4 = null;
            mVisitingPlayer5 = null;
			// Sorting uses Player's own comparison, so the slot order follows whatever order that
			// comparison defines.
			mGame.VisitingTeam.PlayerRoster.Sort();
            foreach (Player player in mGame.VisitingTeam.PlayerRoster)
            {
                if (player.CurrentCourtPosition == Player.CourtPosition.OnCourt)
                {
                    if (mVisitingPlayer1 == null)
                    {
                        mVisitingPlayer1 = player;
                    }
                    else if (mVisitingPlayer2 == null)
                    {
                        mVisitingPlayer2 = player;
                    }
                    else if (mVisitingPlayer3 == null)
                    {
                        mVisitingPlayer3 = player;
                    }
                    else if (mVisitingPlayer4 == null)
                    {
                        mVisitingPlayer4 = player;
                    }
                    else if (mVisitingPlayer5 == null)
                    {
                        mVisitingPlayer5 = player;
                    }
                }
            }

            // Captions and enabled state are set per slot, matching the home side; a null slot
            // cannot be clicked, so its click handler never selects a null player.
            if (mVisitingPlayer1 != null)
            {
                cmdVisitorPlayer1.Text = mVisitingPlayer1.JerseyNumber;
                cmdVisitorPlayer1.Enabled = true;
            }
            else
            {
                cmdVisitorPlayer1.Text = "##";
                cmdVisitorPlayer1.Enabled = false;
            }

            if (mVisitingPlayer2 != null)
            {
                cmdVisitorPlayer2.Text = mVisitingPlayer2.JerseyNumber;
                cmdVisitorPlayer2.Enabled = true;
            }
            else
            {
                cmdVisitorPlayer2.Text = "##";
                cmdVisitorPlayer2.Enabled = false;
            }

            if (mVisitingPlayer3 != null)
            {
                cmdVisitorPlayer3.Text = mVisitingPlayer3.JerseyNumber;
                cmdVisitorPlayer3.Enabled = true;
            }
            else
            {
                cmdVisitorPlayer3.Text = "##";
                cmdVisitorPlayer3.Enabled = false;
            }

            if (mVisitingPlayer4 != null)
            {
                cmdVisitorPlayer4.Text = mVisitingPlayer4.JerseyNumber;
                cmdVisitorPlayer4.Enabled = true;
            }
            else
            {
                cmdVisitorPlayer4.Text = "##";
                cmdVisitorPlayer4.Enabled = false;
            }

            if (mVisitingPlayer5 != null)
            {
                cmdVisitorPlayer5.Text = mVisitingPlayer5.JerseyNumber;
                cmdVisitorPlayer5.Enabled = true;
            }
            else
            {
                cmdVisitorPlayer5.Text = "##";
                cmdVisitorPlayer5.Enabled = false;
            }

            // Reset player/button color
            ResetVisitingPlayerButtonColor();
        }
		#endregion

		#region Home player button click events
		private void cmdHomePlayer1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The selected player is whoever fills this slot now. All buttons are recoloured
				// first so only one shows as active.
				mCurrentPlayer = mHomePlayer1;
                // Both teams' buttons are recoloured, not just the home ones, so a previously
                // selected visitor loses its highlight too.
                ResetPlayerButtonColor();
                cmdHomePlayer1.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdHomePlayer2_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mHomePlayer2;
                ResetPlayerButtonColor();
                cmdHomePlayer2.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdHomePlayer3_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mHomePlayer3;
                ResetPlayerButtonColor();
                cmdHomePlayer3.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdHomePlayer4_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mHomePlayer4;
                ResetPlayerButtonColor();
                cmdHomePlayer4.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdHomePlayer5_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mHomePlayer5;
                ResetPlayerButtonColor();
                cmdHomePlayer5.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region mCourt_MouseUp
		/// <summary>
		/// A tap on the court records a shot for the selected player. Whether it counts as made
		/// comes from the Make/Miss toggle, not from the tap.
		/// </summary>
		private void mCourt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Shots need a selected player; nothing is drawn or stored when none is selected.
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// Fields are filled before the shot is added to the list, because the add
					// raises the events that read the finished stat.
					Shot shot = new Shot();

					// Convert device coordinates to world coordinates.
					mCourt.Scale(new System.Drawing.Point(e.X, e.Y), out shot.X, out shot.Y);

					// Populate shot attributes
					shot.Made = mCourt.MadeShot;
					// The value is computed after X and Y are filled in, because the calculation
					// reads the shot's position.
					shot.Value = mCourt.CalculateShotValue(shot);
					// Period and time come from the game, which the clock tick and period button
					// keep current, so the shot is stamped with the values on screen.
					shot.Period = mGame.CurrentPeriod;
					shot.Time = mGame.CurrentTime;

					// Adding to the player's list is what raises StatAdded and ScoreChange, which
					// update the labels and the undo state.
					mCurrentPlayer.Shots.Add(shot);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region PlayerOnHomeTeam
		/// <summary>
		/// Throws when the player is on neither roster, so callers get an exception rather than a
		/// false answer.
		/// </summary>
		private bool PlayerOnHomeTeam(Player player)
		{
			// The home roster is checked first, so a player found on both rosters is reported as
			// home.
			if (mGame.HomeTeam.PlayerRoster.Contains(player))
			{
				return true;
			}
			else if (mGame.VisitingTeam.PlayerRoster.Contains(player))
			{
				return false;
			}
			else
			{
				throw new Exception("Player not found on either home or visiting team.");
			}
		}
		#endregion

		#region cmdMake_Click
		private void cmdMake_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the court's toggle changes here; the shot value is chosen at the next tap
				// on the court, so one setting applies to every shot until switched.
				mCourt.MadeShot = true;
				ResetMadeMissedButtons();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdMiss_Click
		private void cmdMiss_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Switching to miss affects later taps only; shots already recorded keep their
				// Made value.
				mCourt.MadeShot = false;
				ResetMadeMissedButtons();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region ResetMadeMissedButtons
		/// <summary>
		/// Both buttons first take the neutral colour of the Def Reb button, then the active choice
		/// is highlighted. With no court yet loaded, both stay neutral.
		/// </summary>
		private void ResetMadeMissedButtons()
		{
			// The Def Reb colour is used as the neutral colour, and this form never changes that
			// button's colour, so it stays the default.
			cmdMiss.BackColor = this.cmdDRebound.BackColor;
			cmdMake.BackColor = this.cmdDRebound.BackColor;

			if (mCourt != null)
			{
				if (mCourt.MadeShot)
				{
					// Both buttons already hold the neutral colour here, so copying one to the
					// other keeps the unselected button neutral; for MadeShot true, Make ends
					// LightBlue and Miss neutral.
					cmdMiss.BackColor = cmdMake.BackColor;
					cmdMake.BackColor = Color.LightBlue;
				}
				else
				{
					cmdMake.BackColor = cmdMiss.BackColor;
					cmdMiss.BackColor = Color.LightBlue;
				}
			}
		}
		#endregion

		#region mCourt_ClockTick
		private void mCourt_ClockTick(object sender, ClockTickEventArgs e)
		{
			try
			{
				// The game's current time follows the court clock, so stats recorded afterwards
				// are stamped with the time shown.
				mGame.CurrentTime = e.TimeLeft;
				// The button caption is the clock display, formatted by clsApp from the same value
				// stored in the game.
				cmdClock.Text = clsApp.FormatClock(e.TimeLeft);
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Periods up to NumberOfPeriods show as plain numbers, and later ones as overtime counted
		/// from 1. With NumberOfPeriods = 4, period 6 shows "OT2".
		/// </summary>
		private string FormatPeriod(int period)
		{
			// With NumberOfPeriods = 2, period 2 shows "2" and period 3 shows "OT1".
			if (period <= mGame.NumberOfPeriods)
			{
				return period.ToString();
			}
			else
			{
				int overTimeNumber = period - mGame.NumberOfPeriods;
				return "OT" + overTimeNumber.ToString();
			}
		}
		#endregion

		#region Free Throws
		private void cmdMissedFreeThrow_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// A missed free throw is still a stat, so it is recorded and can be undone;
					// only Made differs from the made-free-throw button.
					FreeThrow freeThrow = new FreeThrow();
					freeThrow.Made = false;
					freeThrow.Period = mGame.CurrentPeriod;
					freeThrow.Time = mGame.CurrentTime;
					// Adding to the player's list raises the player's events, which update the
					// score label for a made throw and set up Undo.
					mCurrentPlayer.FreeThrows.Add(freeThrow);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdMadeFreeThrow_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// Made is set true; the score change reaches the team label through
					// Player_ScoreChange rather than being added here.
					FreeThrow freeThrow = new FreeThrow();
					freeThrow.Made = true;
					freeThrow.Period = mGame.CurrentPeriod;
					freeThrow.Time = mGame.CurrentTime;
					mCurrentPlayer.FreeThrows.Add(freeThrow);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region Player_ScoreChange
		/// <summary>
		/// The label to refresh is picked by the team of the player whose score changed (the
		/// sender). Both labels are read from the team totals, so the shown value is the team score
		/// and not a per-player delta.
		/// </summary>
		private void Player_ScoreChange(object sender, ScoreChangeEventArgs e)
		{
			try
			{
				// Update score
				if (mGame.HomeTeam.PlayerRoster.Contains(sender))
				{
					// The team Score is read again instead of adding a delta, so the label matches
					// the team total after additions and removals alike.
					lblHomeScore.Text = mGame.HomeTeam.Score.ToString();
				}
				else
				{
					// Any sender not on the home roster updates the visitor label, so the two
					// branches between them cover every player.
					lblVisitorScore.Text = mGame.VisitingTeam.Score.ToString();
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region Player_StatRemoved
		private void Player_StatRemoved(object sender, StatRemovedEventArgs e)
		{
			try
			{
				// A removal is a change to the game, so leaving it afterwards triggers the save
				// prompt.
				this.mSaveRequired = true;
				// The label shows only the stat type after "Removed:"; no jersey number is shown
				// for removals.
				lblLastStat.Text = "Removed:" + e.LastStat.CurrentStatType.ToString();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region Player_StatAdded
		/// <summary>
		/// Records which stat and which player a later Undo acts on. The player is the one selected
		/// when the stat was added, so changing the selection afterwards does not change the undo
		/// target.
		/// </summary>
		private void Player_StatAdded(object sender, StatAddedEventArgs e)
		{
			try
			{
				mLastStat = e.LastStat;
				// Undo becomes available only after a stat is added, and EnableUI turns it off
				// again on each open.
				cmdUndo.Enabled = true;
				this.mSaveRequired = true;

				// The jersey number shown comes from the selected player, which is also stored as
				// the undo target on the next line.
				string jerseyNumber = mCurrentPlayer.JerseyNumber;
				mUndoPlayer = mCurrentPlayer;
				lblLastStat.Text = jerseyNumber + " " + e.LastStat.CurrentStatType.ToString();			
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region mnuNewTeam_Click
		private void mnuNewTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The team editor is modal and works on team files; the game currently open here
				// is not reloaded afterwards.
				frmTeam team = new frmTeam();
				team.ShowDialog();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region EnableUI
		/// <summary>
		/// Turns every control and top-level menu on or off, then forces Team, Game and Help back
		/// on so a game can always be created or opened. Undo is always off here because there is
		/// no stat to undo yet.
		/// </summary>
		private void EnableUI(bool enable)
		{
			// Once a game is open this loop also reaches mCourt, because ResetForm adds it to
			// Controls.
			foreach (Control item in this.Controls)
			{
				item.Enabled = enable;
			}

			this.cmdUndo.Enabled = false;

			foreach (MenuItem item in this.Menu.MenuItems)
			{
				item.Enabled = enable;
			}
			// The top-level loop has just set Team, Game, View, Sub and Help; Team, Game and Help
			// are forced on, while View and Sub follow enable.
			mnuTeam.Enabled = true;
			mnuGame.Enabled = true;
			mnuAbout.Enabled = true;
			mnuHelp.Enabled = true;
			// Save sits inside the Game menu, so the top-level loop does not reach it and its
			// state is set here to match enable.
			mnuSave.Enabled = enable;
		}
		#endregion

		#region SaveGame
		/// <summary>
		/// With no file name yet, the user is asked for one. If that dialog is cancelled, nothing
		/// is written and mSaveRequired stays true.
		/// </summary>
		private void SaveGame()
		{
			// An empty name means the game has no save path yet, so the user is asked for one with
			// the game file filter.
			if (mFileName.Length <= 0)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = clsApp.GameFilter;
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					mFileName = dlg.FileName;
				}
			}
			// Checked again after the dialog, because a cancelled dialog leaves the name empty and
			// nothing may be written.
			if (mFileName.Length > 0)
			{
				mGame.Save(mFileName);
				// The flag is cleared only after Save returns; if Save throws, the flag stays set
				// and the prompt appears again later.
				mSaveRequired = false;
			}
		}
		#endregion

		#region mnuSave_Click
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The wait cursor covers the save and any save dialog, and the finally block
				// restores it even when saving fails.
				Cursor.Current = Cursors.WaitCursor;

				SaveGame();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}	
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		#region mnuNewGame_Click
		private void mnuNewGame_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Yes saves and continues, No discards the changes, and Cancel aborts. After a Yes
				// whose save dialog was cancelled, the new game still replaces the current one.
				if (this.mSaveRequired)
				{
					DialogResult result = MessageBox.Show(mcWishToSave, clsApp.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

					if (result==DialogResult.Yes) 
					{
						try 
						{
							Cursor.Current = Cursors.WaitCursor;

							SaveGame();
						}
						finally 
						{
							Cursor.Current = Cursors.Default;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						return;
					}
				}

				// frmGame reports the chosen file in FileName; any result other than OK leaves the
				// current game in place.
				frmGame newGame = new frmGame();
				if (newGame.ShowDialog() == DialogResult.OK)
				{
					// A new Game is opened from the file that frmGame reports, so the form always
					// works from what is on disk.
					this.mGame = new Game();
					this.mFileName = newGame.FileName;
					// Open must finish before ResetForm, which reads the team names, scores,
					// rosters and clock values from mGame.
					mGame.Open(this.mFileName);
					// A game just loaded from disk matches its file, so there is nothing to save
					// yet.
					this.mSaveRequired = false;
					ResetForm();
					// EnableUI runs after ResetForm so the newly added court control is enabled
					// along with the other controls.
					this.EnableUI(true);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}	
		}
		#endregion

		#region mnuOpenGame_Click
		private void mnuOpenGame_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// The same save prompt as New Game: Yes saves and continues, No discards, Cancel
				// keeps the current game.
				if (this.mSaveRequired)
				{
					DialogResult result = MessageBox.Show(mcWishToSave, clsApp.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

					if (result==DialogResult.Yes) 
					{
						try 
						{
							Cursor.Current = Cursors.WaitCursor;

							SaveGame();
						}
						finally 
						{
							Cursor.Current = Cursors.Default;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						return;
					}
				}

				
				// The Save prompt has been answered by this point, so only the open dialog can
				// still stop the current game from being replaced.
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = clsApp.GameFilter;

				if (dlg.ShowDialog() == DialogResult.OK) 
				{
					// The cursor is restored in the outer finally, which also covers a failed
					// open.
					Cursor.Current = Cursors.WaitCursor;

					// A fresh Game is built for each open, so the event subscriptions made in
					// ResetForm attach to newly loaded players only.
					this.mGame = new Game();
					this.mFileName = dlg.FileName;
					mGame.Open(this.mFileName);
					this.mSaveRequired = false;
					ResetForm();
					this.EnableUI(true);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}		
		}
		#endregion

		#region ResetForm
		/// <summary>
		/// Rebuilds every game-dependent part of the screen from mGame. It must run after mGame is
		/// opened, and before any handler that reads the player slots or mCourt.
		/// </summary>
		private void ResetForm()
		{
			// Set team names to labels
			lblHome.Text = mGame.HomeTeam.Name;
			// The visitor label is refreshed here; the home label is set on the line above it.
			lblVisitor.Text = mGame.VisitingTeam.Name;

			// Stat menu names
			this.mnuHomeStats.Text = mGame.HomeTeam.Name + " Stats";
			this.mnuVisitorStats.Text = mGame.VisitingTeam.Name + " Stats";

			// Scores are taken from the loaded stats, so a reopened game shows its running totals
			// straight away.
			lblHomeScore.Text = mGame.HomeTeam.Score.ToString();
			lblVisitorScore.Text = mGame.VisitingTeam.Score.ToString();
			lblLastStat.Text = "Last Stat";
			// The clock button shows the game's saved time until the first ClockTick replaces it.
			cmdClock.Text = clsApp.FormatClock(mGame.CurrentTime);
			// The period caption uses the same overtime formatting as the period button.
			cmdPeriod.Text = FormatPeriod(mGame.CurrentPeriod);

			// No player of the new game is picked yet
			mCurrentPlayer = null;

			// Reset court: the old court's clock is stopped and the court released, so its ticks
			// no longer reach the new game.
			if (mCourt != null)
			{
				mCourt.ClockRunning = false;
				mCourt.Dispose();
			}
			this.Controls.Remove(mCourt);
            // The court receives the period length and the game's current time as its starting
            // values.
            mCourt = new Court(mGame.PeriodLength, mGame.CurrentTime);
            // The court fills the gap between the home and visitor button columns. With the
            // designer sizes it starts at (49, 20), is 184 − 49 = 135 wide, and is 116 − 20 = 96
            // high.
            mCourt.Location = new System.Drawing.Point(cmdHomePlayer1.Right, cmdHomePlayer1.Bottom);
            mCourt.Size = new System.Drawing.Size(cmdVisitorPlayer1.Left - cmdHomePlayer1.Right,cmdHomePlayer5.Bottom - cmdHomePlayer1.Bottom);
			// The court gets the regulation period count from the game, as FormatPeriod does.
			mCourt.NumberPeriods = mGame.NumberOfPeriods;
			// The court is sized and placed before it joins Controls, then it receives taps and
			// clock ticks through the handlers hooked below.
			this.Controls.Add(mCourt);
			// Handlers are hooked to the fresh court only, because the previous court was dropped
			// above.
			mCourt.MouseUp += new MouseEventHandler(mCourt_MouseUp);
			mCourt.ClockTick += new ClockTickHandler(mCourt_ClockTick);

			// Update score with Stat changes
			this.UpdateScoreChange();

			// Set court players' jersey number ...
			this.ResetHomePlayerButtons();
			// Both rosters are rebuilt after the event hooks are in place, so the slots point at
			// players that already report to this form.
			this.ResetVisitingPlayerButtons();

			// Reset shot Button
			this.ResetMadeMissedButtons();
		}
		#endregion

		#region ResetPlayerButtonColor
		private void ResetPlayerButtonColor()
		{
			// Both teams are restored to their team colours so that at most one player button
			// keeps the active colour after a selection.
			ResetHomePlayerButtonColor();
			ResetVisitingPlayerButtonColor();
		}

		private void ResetHomePlayerButtonColor()
		{
			// Home buttons use the home team's HomeColor, which is read from mGame each time, so a
			// game must be open.
			this.cmdHomePlayer1.BackColor = mGame.HomeTeam.HomeColor;
			this.cmdHomePlayer2.BackColor = mGame.HomeTeam.HomeColor;
			this.cmdHomePlayer3.BackColor = mGame.HomeTeam.HomeColor;
			this.cmdHomePlayer4.BackColor = mGame.HomeTeam.HomeColor;
			this.cmdHomePlayer5.BackColor = mGame.HomeTeam.HomeColor;
		}

		private void ResetVisitingPlayerButtonColor()
		{
			// Visitor buttons use the visiting team's VisitorColor, the counterpart of the home
			// colour above.
			this.cmdVisitorPlayer1.BackColor = mGame.VisitingTeam.VisitorColor;
			this.cmdVisitorPlayer2.BackColor = mGame.VisitingTeam.VisitorColor;
			this.cmdVisitorPlayer3.BackColor = mGame.VisitingTeam.VisitorColor;
			this.cmdVisitorPlayer4.BackColor = mGame.VisitingTeam.VisitorColor;
			this.cmdVisitorPlayer5.BackColor = mGame.VisitingTeam.VisitorColor;
		}
		#endregion

		#region mnuOpenTeam_Click
		private void mnuOpenTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The team filter limits the dialog to team files; the chosen path is handed to
				// the team editor, which loads it.
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = clsApp.TeamFilter;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					frmTeam team = new frmTeam(dlg.FileName);
					team.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region Visitor player button click events
		private void cmdVisitorPlayer1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The visitor slots work the same way as the home ones.
				mCurrentPlayer = mVisitingPlayer1;
                ResetPlayerButtonColor();
                cmdVisitorPlayer1.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdVisitorPlayer2_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Selection only records the player and recolours buttons; no stat is written
				// until a stat button or court tap.
				mCurrentPlayer = mVisitingPlayer2;
                ResetPlayerButtonColor();
                cmdVisitorPlayer2.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdVisitorPlayer3_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mVisitingPlayer3;
                ResetPlayerButtonColor();
                cmdVisitorPlayer3.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdVisitorPlayer4_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mVisitingPlayer4;
                ResetPlayerButtonColor();
                cmdVisitorPlayer4.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdVisitorPlayer5_Click(object sender, System.EventArgs e)
		{
			try
			{
				mCurrentPlayer = mVisitingPlayer5;
                ResetPlayerButtonColor();
                cmdVisitorPlayer5.BackColor = this.mActiveButtonColor;
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdDRebound_Click
		private void cmdDRebound_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Defensive and offensive rebounds share AddRebound and differ only in the flag
				// passed.
				AddRebound(false);
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		/// <summary>
		/// Catches its own exceptions, so the callers' catch blocks see none from the recording
		/// itself.
		/// </summary>
		private void AddRebound(bool Offensive)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					Rebound rebound = new Rebound();
					// The flag is stored on the stat so rebounds can be told apart later while
					// sharing one list.
					rebound.Offensive = Offensive;
					rebound.Period = mGame.CurrentPeriod;
					rebound.Time = mGame.CurrentTime;
					mCurrentPlayer.Rebounds.Add(rebound);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		#endregion

		#region cmdORebound_Click
		private void cmdORebound_Click(object sender, System.EventArgs e)
		{
			try
			{
				AddRebound(true);
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdFoul_Click
		private void cmdFoul_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// Fouls carry only period and time; the foul is stored in the selected
					// player's Fouls list.
					Foul foul = new Foul();
					foul.Period = mGame.CurrentPeriod;
					foul.Time = mGame.CurrentTime;
					mCurrentPlayer.Fouls.Add(foul);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdTurnover_Click
		private void cmdTurnover_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// A turnover is charged to the selected player at the current period and time.
					Turnover turnover = new Turnover();
					turnover.Period = mGame.CurrentPeriod;
					turnover.Time = mGame.CurrentTime;
					mCurrentPlayer.Turnovers.Add(turnover);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdSteal_Click
		private void cmdSteal_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// A steal is credited to the selected player with the current period and time.
					Steal steal = new Steal();
					steal.Period = mGame.CurrentPeriod;
					steal.Time = mGame.CurrentTime;
					mCurrentPlayer.Steals.Add(steal);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region mnuHomeStats_Click
		private void mnuHomeStats_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmStats form = new frmStats();
				// StatTeam must be set before the dialog is shown, since the stats form works on
				// that team.
				form.StatTeam = mGame.HomeTeam;
				form.ShowDialog();
				// The stats form may change stats, so the score label is refreshed after it
				// closes.
				this.lblHomeScore.Text = mGame.HomeTeam.Score.ToString();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region mnuVisitorStats_Click
		private void mnuVisitorStats_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmStats form = new frmStats();
				form.StatTeam = mGame.VisitingTeam;
				form.ShowDialog();
				// The visitor score is read again after the dialog closes, as for the home side.
				this.lblVisitorScore.Text = mGame.VisitingTeam.Score.ToString();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdPeriod_Click
		private void cmdPeriod_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Changing the period counts as a change, so the user is asked to save before
				// leaving the game.
				this.mSaveRequired = true;
				// Benching happens before the period changes, so on-court time is closed out with
				// the old period and the current clock.
				this.BenchAllPlayers();
				// Set period
				if (mGame.CurrentPeriod < mGame.NumberOfPeriods + 4)
				{
					// The count runs up to NumberOfPeriods + 4 and then wraps to 1; with
					// NumberOfPeriods = 4, period 7 becomes 8, shown as "OT4", and the next click
					// returns to period 1.
					mGame.CurrentPeriod += 1;
				}
				else
				{
					mGame.CurrentPeriod = 1;
				}

				cmdPeriod.Text = FormatPeriod(mGame.CurrentPeriod);

				// Reset court clock
				if (mGame.CurrentPeriod <= mGame.NumberOfPeriods)
				{
					// Regulation periods reset to PeriodLength and overtime periods to
					// OverTimePeriodLength, chosen from the period already advanced above.
					mCourt.ResetPeriodTimeRemaining(mGame.PeriodLength);
				}
				else
				{
					mCourt.ResetPeriodTimeRemaining(mGame.OverTimePeriodLength);
				}
				// Starting happens after the period and clock reset, so the same five players are
				// put back on court under the new period. The slot fields are not reloaded here,
				// so the line-up carries over unchanged.
				StartAllPlayers();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		#region BenchAllPlayers
		/// <summary>
		/// Benches only the players held in the ten slots, and empty slots are skipped. On-court
		/// players beyond five per team are not touched.
		/// </summary>
		private void BenchAllPlayers()
		{
			if (this.mHomePlayer1 != null)
			{
				// The bench is stamped with the period and time that were current before the
				// change, which closes the player's time in the old period.
				this.mGame.HomeTeam.BenchPlayer(mHomePlayer1, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer2 != null)
			{
				this.mGame.HomeTeam.BenchPlayer(mHomePlayer2, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer3 != null)
			{
				this.mGame.HomeTeam.BenchPlayer(mHomePlayer3, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer4 != null)
			{
				this.mGame.HomeTeam.BenchPlayer(mHomePlayer4, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer5 != null)
			{
				this.mGame.HomeTeam.BenchPlayer(mHomePlayer5, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer1 != null)
			{
				this.mGame.VisitingTeam.BenchPlayer(mVisitingPlayer1, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer2 != null)
			{
				this.mGame.VisitingTeam.BenchPlayer(mVisitingPlayer2, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer3 != null)
			{
				this.mGame.VisitingTeam.BenchPlayer(mVisitingPlayer3, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer4 != null)
			{
				this.mGame.VisitingTeam.BenchPlayer(mVisitingPlayer4, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer5 != null)
			{
				this.mGame.VisitingTeam.BenchPlayer(mVisitingPlayer5, mGame.CurrentPeriod, mGame.CurrentTime);
			}
		}
		#endregion

		#region StartAllPlayers
		/// <summary>
		/// Mirrors BenchAllPlayers over the same ten slots, but runs after the period change, so
		/// each start is stamped with the new period and the reset time.
		/// </summary>
		private void StartAllPlayers()
		{
			if (this.mHomePlayer1 != null)
			{
				this.mGame.HomeTeam.StartPlayer(mHomePlayer1, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer2 != null)
			{
				this.mGame.HomeTeam.StartPlayer(mHomePlayer2, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer3 != null)
			{
				this.mGame.HomeTeam.StartPlayer(mHomePlayer3, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer4 != null)
			{
				this.mGame.HomeTeam.StartPlayer(mHomePlayer4, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mHomePlayer5 != null)
			{
				this.mGame.HomeTeam.StartPlayer(mHomePlayer5, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer1 != null)
			{
				this.mGame.VisitingTeam.StartPlayer(mVisitingPlayer1, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer2 != null)
			{
				this.mGame.VisitingTeam.StartPlayer(mVisitingPlayer2, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer3 != null)
			{
				this.mGame.VisitingTeam.StartPlayer(mVisitingPlayer3, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer4 != null)
			{
				this.mGame.VisitingTeam.StartPlayer(mVisitingPlayer4, mGame.CurrentPeriod, mGame.CurrentTime);
			}
			if (this.mVisitingPlayer5 != null)
			{
				this.mGame.VisitingTeam.StartPlayer(mVisitingPlayer5, mGame.CurrentPeriod, mGame.CurrentTime);
			}
		}
		#endregion
		#endregion

		#region cmdBlock_Click
		private void cmdBlock_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					// A block is credited to the selected player at the current period and time.
					Block block = new Block();
					block.Period = mGame.CurrentPeriod;
					block.Time = mGame.CurrentTime;
					mCurrentPlayer.Blocks.Add(block);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region mnuTeamSummary_Click
		private void mnuTeamSummary_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Both teams are passed in so the summary can show them together; nothing on this
				// form changes afterwards.
				frmTeamSummary form = new frmTeamSummary(mGame.HomeTeam, mGame.VisitingTeam);
				form.ShowDialog();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdUndo_Click
		/// <summary>
		/// Only one level of undo. After one removal mLastStat is cleared and the button is
		/// disabled until a new stat is added. The list each stat is removed from is chosen by its
		/// type, and a type not listed here is left in place.
		/// </summary>
		private void cmdUndo_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mLastStat != null)
				{
					// Removing from the typed list lets the player raise StatRemoved, which
					// Player_StatRemoved uses to set the label and the save flag.
					switch (mLastStat.CurrentStatType)
					{
						case Stat.StatType.Assist:
							mUndoPlayer.Assists.Remove(mLastStat);
							break;
						case Stat.StatType.Foul:
							mUndoPlayer.Fouls.Remove(mLastStat);
							break;
						case Stat.StatType.FreeThrow:
							mUndoPlayer.FreeThrows.Remove(mLastStat);
							break;
						case Stat.StatType.Rebound:
							mUndoPlayer.Rebounds.Remove(mLastStat);
							break;
						case Stat.StatType.Shot:
							// The shot is removed from the list first, so the court redraw below
							// runs after the stored shots have changed.
							mUndoPlayer.Shots.Remove(mLastStat);
							// Shots are drawn on the court, so removing one also clears its mark off
							// the court.
							mCourt.DrawShots(new System.Collections.ArrayList(), Court.DrawOptions.ClearCourt);
							break;
						case Stat.StatType.Steal:
							mUndoPlayer.Steals.Remove(mLastStat);
							break;
						case Stat.StatType.Turnover:
							mUndoPlayer.Turnovers.Remove(mLastStat);
							break;
						case Stat.StatType.Block:
							mUndoPlayer.Blocks.Remove(mLastStat);
							break;
					}
					// Clearing the last stat ends the one undo step; only a new StatAdded sets it
					// again.
					mLastStat = null;
					this.cmdUndo.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdAssist_Click
		private void cmdAssist_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCurrentPlayer == null)
				{
					clsApp.MsgOKOnly("Select a player.");
				}
				else
				{
					Assist assist = new Assist();
					assist.Period = mGame.CurrentPeriod;
					assist.Time = mGame.CurrentTime;
					mCurrentPlayer.Assists.Add(assist);
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion

		#region cmdClock_Click
        /// <summary>
        /// The clock is not shown here; ClockTick updates both the game time and this button's
        /// caption.
        /// </summary>
        private void cmdClock_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each click toggles the court clock. The time shown comes back through ClockTick
                // rather than being set here.
                mCourt.ClockRunning = !mCourt.ClockRunning;
            }
            catch (Exception ex)
            {
                clsApp.MsgOKOnly(ex.Message);
            }
        }
		#endregion

		#region mnuAbout_Click
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			// The About form is modal and this handler has no error handling of its own.
			frmAbout frm = new frmAbout();
			frm.ShowDialog();
		}
		#endregion

		#region frmMain_Load
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Check for valid registration
			global::clsRegKey registryKey = new global::clsRegKey(global::clsRegKey.ProductCodes.Swoosh_2004_Pocket_PC);
			// The stored key is read before IsValid is checked, so a key saved earlier skips the
			// entry form.
			registryKey.GetKeyFromRegistry();
			// Without a valid key the entry form is shown, and cancelling it exits the
			// application.
			if (!registryKey.IsValid)
				{
				frmEnterRegistrationKey frm = new frmEnterRegistrationKey(registryKey);
				if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					{
					// Exit is requested only when the entry form is cancelled; any other result
					// lets the main form keep running.
					Application.Exit();
				}
			}
		}

		#endregion

		#region mnuProductRegistration_Click
		private void mnuProductRegistration_Click(object sender, System.EventArgs e)
		{
			// Loads the stored key so the registration form opens with the current value.
			global::clsRegKey registryKey = new global::clsRegKey(global::clsRegKey.ProductCodes.Swoosh_2004_Pocket_PC);

			registryKey.GetKeyFromRegistry();

			// The form gets the key object already loaded above, and its dialog result is not used
			// here.
			frmEnterRegistrationKey frm = new frmEnterRegistrationKey(registryKey);
			frm.ShowDialog();
		}
		#endregion

		#region mnuSubs_Click
		private void mnuSubs_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The current period and time are passed so substitutions are stamped with the
				// moment on screen.
				frmSub subForm = new frmSub(mGame.HomeTeam, mGame.VisitingTeam, mGame.CurrentPeriod, mGame.CurrentTime);
				// After an accepted substitution both button sets are rebuilt, which also clears
				// the active highlight. mCurrentPlayer is left as it was.
				if (subForm.ShowDialog() == DialogResult.OK)
				{
					// Slots are rebuilt from the rosters, so players moved on or off court by the
					// sub form gain or lose their buttons.
					ResetVisitingPlayerButtons();
					ResetHomePlayerButtons();
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
		#endregion
	}
}
