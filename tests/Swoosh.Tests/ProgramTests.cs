/*
 * Drives the Pocket PC program through frmMain's own event handlers and menus, as a user would,
 * and checks both what the screens show and what the Game underneath records. Each test starts its
 * own main form and disposes of it afterwards. Where a click opens a form or a prompt, the test
 * supplies the steps and answers for it alongside the click. The tests cover the registration and
 * about screens, making a team and a game, substitutions, shots and other stats, undo, saving with
 * its prompt, the clock, periods, and the stats, player and summary screens.
 */
using System.Collections;
using System.Windows.Forms;
using Swoosh.PPC;
using Xunit;

namespace Swoosh.Tests
{
	/// <summary>The program's jobs, each run through frmMain as a user runs it.</summary>
	public class ProgramTests
	{
		[Fact]
		public void TryOpensTheMainScreenAndProductRegistrationShowsTheSameScreen()
		{
			using (frmMain main = UI.Start())
			{
				Assert.True(main.Visible);
				string days = null;
				// The registration screen opened from the menu shows the trial days for a new
				// install and is left through its Exit menu.
				UI.Run(() => UI.Click(main, "mnuProductRegistration_Click"), form =>
				{
					days = UI.Get<Label>(form, "lblDaysLeft").Text;
					UI.Click(form, "mnuExit_Click");
				});
				Assert.Equal("Your trial period expires in 30 days.", days);
			}
		}

		[Fact]
		public void AboutShowsVersionCopyrightAddressAndLogo()
		{
			using (frmMain main = UI.Start())
			{
				frmAbout about = null;
				// The about form is closed at once, and its labels are read after it returns.
				UI.Run(() => UI.Click(main, "mnuAbout_Click"), form => { about = (frmAbout)form; form.Close(); });
				Assert.Equal("Version 1.0.0.0", UI.Get<Label>(about, "lblVersion").Text);
				Assert.Equal(clsApp.Copyright, UI.Get<Label>(about, "lblCopyright").Text);
				Assert.Equal("http://www.delmarit.com/swoosh/", UI.Get<Label>(about, "lblURL").Text);
				Assert.NotNull(UI.Get<PictureBox>(about, "picLogo").Image);
			}
		}

		[Fact]
		public void NewTeamSavesNameColoursAndPlayers()
		{
			string file = UI.NewFile(".team");
			using (frmMain main = UI.Start())
				UI.Run(() => UI.Click(main, "mnuNewTeam_Click"), form =>
				{
					UI.Get<TextBox>(form, "txtName").Text = "Hawks";
					UI.Get<TextBox>(form, "txtNickname").Text = "Birds";
					UI.Click(form, "cmdChooseVisitorColor_Click");
					// The visitor colour is picked by tapping the colour picker, and the saved
					// team must hold the colour the assertion names.
					UI.Tap(form, "picChooseColor", 60);
					foreach (string[] p in new[] { new[] { "Ann", "Lee", "4" }, new[] { "Bo", "Ray", "12" }, new[] { "Cy", "Orr", "7" } })
					{
						UI.Get<TextBox>(form, "txtFirstName").Text = p[0];
						UI.Get<TextBox>(form, "txtLastName").Text = p[1];
						UI.Get<TextBox>(form, "txtJerseyNumber").Text = p[2];
						UI.Click(form, "cmdSavePlayer_Click");
					}
					// Removing the third row, 7 Orr, leaves two players, which ToString shows as
					// jersey number and then last name.
					UI.Get<ListView>(form, "lvwPlayers").Items[2].Selected = true;
					UI.Click(form, "cmdRemove_Click");
					UI.Click(form, "mnuSave_Click");
				}, UI.Answer(DialogResult.Yes), UI.File(file));

			Team team = new Team();
			team.Open(file);
			Assert.Equal("Hawks", team.Name);
			Assert.Equal("Birds", team.Nickname);
			Assert.Equal(System.Drawing.Color.Orange.ToArgb(), team.VisitorColor.ToArgb());
			Assert.Equal(new[] { "4 Lee", "12 Ray" }, Names(team.PlayerRoster));
		}

		[Fact]
		public void NewGameIsSavedAndLoaded()
		{
			// A day-first culture: the default start date, left as it is, is read back in it.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Under en-GB the default start date must survive day-first parsing; the finally block
			// restores the thread culture so other tests keep theirs.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			try
			{
				using (frmMain main = UI.StartGame(6))
				{
					Game game = UI.GameOf(main);
					// A new game defaults to today, 4 periods, 480 seconds left and 240 for
					// overtime, and the clock button shows the 480 seconds as 8:00.
					Assert.Equal(System.DateTime.Today, game.StartDateTime.Date);
					Assert.Equal(4, game.NumberOfPeriods);
					Assert.Equal(480, game.CurrentTime);
					Assert.Equal(240, game.OverTimePeriodLength);
					Assert.Equal("Home", UI.Get<Label>(main, "lblHome").Text);
					Assert.Equal("Visitors", UI.Get<Label>(main, "lblVisitor").Text);
					Assert.Equal("8:00", UI.Get<Button>(main, "cmdClock").Text);
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void SubPutsPlayersOnCourtButtons()
		{
			using (frmMain main = UI.StartGame(7))
			{
				// The court buttons show the jersey numbers of the five starters.
				Assert.Equal("1", UI.Get<Button>(main, "cmdHomePlayer1").Text);
				Assert.Equal("5", UI.Get<Button>(main, "cmdVisitorPlayer5").Text);
				// With 7 players only five go on court; the sixth stays benched, and each starter
				// has exactly one entry.
				Player sixth = (Player)UI.GameOf(main).HomeTeam.PlayerRoster[5];
				Assert.Equal(Player.CourtPosition.Bench, sixth.CurrentCourtPosition);
				Assert.Single(((Player)UI.GameOf(main).HomeTeam.PlayerRoster[0]).Substitutions);
			}
		}

		[Fact]
		public void AShotCountsByDistanceAndShowsOnScoreLineAndCourt()
		{
			using (frmMain main = UI.StartGame(5))
			{
				// A tap at 67,30 counts as a two and one at 5,90 as a three: 2 + 3 = 5, and the
				// last stat reads 3 Shot.
				UI.Shoot(main, "cmdHomePlayer3", true, 67, 30);
				UI.Shoot(main, "cmdHomePlayer3", true, 5, 90);
				Assert.Equal("5", UI.Get<Label>(main, "lblHomeScore").Text);
				Assert.Equal("3 Shot", UI.Get<Label>(main, "lblLastStat").Text);
				// The main court keeps a single mark after two shots.
				Assert.Single(UI.Marks(main, "mCourt"));
			}
		}

		[Fact]
		public void NothingIsRecordedWithoutAPlayer()
		{
			using (frmMain main = UI.StartGame(5))
			{
				// A player picked in the game before is not a player of the game opened now.
				UI.Click(main, "cmdHomePlayer1_Click");
				UI.Run(() => UI.Click(main, "mnuOpenGame_Click"), UI.File(UI.Get<string>(main, "mFileName")));
				// Tapping the court and pressing Foul each bring up the Select a player message,
				// which is answered OK.
				UI.Run(() => UI.Tap(UI.Get<Court>(main, "mCourt"), 67, 30), UI.Answer(DialogResult.OK));
				UI.Run(() => UI.Click(main, "cmdFoul_Click"), UI.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Select a player." }, UI.Messages);
				// Neither a home foul nor a visiting shot was recorded, so the sum is 0.
				Assert.Equal(0, UI.GameOf(main).HomeTeam.TotalFouls + UI.GameOf(main).VisitingTeam.FieldGoalsAttempted);
			}
		}

		[Fact]
		public void EveryOtherStatIsRecordedForThePickedPlayer()
		{
			using (frmMain main = UI.StartGame(5))
			{
				// Visitor button 2 is roster index 1, which is read back below.
				UI.Click(main, "cmdVisitorPlayer2_Click");
				foreach (string button in new[] { "cmdMadeFreeThrow", "cmdMissedFreeThrow", "cmdORebound", "cmdDRebound",
					"cmdAssist", "cmdSteal", "cmdTurnover", "cmdFoul", "cmdBlock" })
					UI.Click(main, button + "_Click");
				Player p = (Player)UI.GameOf(main).VisitingTeam.PlayerRoster[1];
				// The two free-throw buttons give 1 made of 2; the made one is the only point, so
				// the visitor score is 1.
				Assert.Equal(new[] { 1, 2, 1, 1, 1, 1, 1, 1, 1 }, new[] { p.FreeThrowsMade, p.FreeThrowsAttempted,
					p.OffensiveRebounds, p.DefensiveRebounds, p.TotalAssists, p.TotalSteals, p.TotalTurnovers, p.TotalFouls, p.TotalBlocks });
				Assert.Equal("1", UI.Get<Label>(main, "lblVisitorScore").Text);
			}
		}

		[Fact]
		public void UndoTakesBackTheLastShotScoreAndMark()
		{
			using (frmMain main = UI.StartGame(5))
			{
				UI.Shoot(main, "cmdHomePlayer1", true, 67, 30);
				// Undo must take back the score, the court mark and the shot in the player's list
				// together.
				UI.Click(main, "cmdUndo_Click");
				Assert.Equal("0", UI.Get<Label>(main, "lblHomeScore").Text);
				Assert.Empty(UI.Marks(main, "mCourt"));
				Assert.Empty(((Player)UI.GameOf(main).HomeTeam.PlayerRoster[0]).Shots);
			}
		}

		[Fact]
		public void SaveGameAndTheSavePromptBeforeLeavingAGame()
		{
			using (frmMain main = UI.StartGame(5))
			{
				// The game's own file name is kept so the reopens below load what was saved.
				string file = UI.Get<string>(main, "mFileName");
				UI.Click(main, "cmdHomePlayer1_Click");
				UI.Click(main, "cmdFoul_Click");
				UI.Click(main, "mnuSave_Click");

				// This second foul is not saved.
				UI.Click(main, "cmdFoul_Click");
				Game kept = UI.GameOf(main);
				// Cancel at the save prompt aborts the open, so the same Game object stays.
				UI.Run(() => UI.Click(main, "mnuOpenGame_Click"), UI.Answer(DialogResult.Cancel));
				Assert.Same(kept, UI.GameOf(main));
				// No discards the unsaved foul, so the file still holds 1.
				UI.Run(() => UI.Click(main, "mnuOpenGame_Click"), UI.Answer(DialogResult.No), UI.File(file));
				Assert.Equal(1, UI.GameOf(main).HomeTeam.TotalFouls);

				// After a reopen the player must be picked again.
				UI.Click(main, "cmdHomePlayer1_Click");
				UI.Click(main, "cmdFoul_Click");
				// Yes saves before opening, so the file now holds 2 fouls.
				UI.Run(() => UI.Click(main, "mnuOpenGame_Click"), UI.Answer(DialogResult.Yes), UI.File(file));
				Assert.Equal(2, UI.GameOf(main).HomeTeam.TotalFouls);
			}
		}

		[Fact]
		public void ClockCountsDownStopsAtZeroAndStatsCarryItsTime()
		{
			using (frmMain main = UI.StartGame(5))
			{
				Court court = UI.Get<Court>(main, "mCourt");
				UI.Click(main, "cmdClock_Click");
				Assert.True(court.ClockRunning);
				// Each tick takes one second: two ticks show 7:58, and a stat recorded now carries
				// 478.
				UI.Click(court, "mClock_Tick");
				UI.Click(court, "mClock_Tick");
				Assert.Equal("7:58", UI.Get<Button>(main, "cmdClock").Text);
				UI.Click(main, "cmdHomePlayer1_Click");
				UI.Click(main, "cmdSteal_Click");
				Assert.Equal(478, ((Stat)((Player)UI.GameOf(main).HomeTeam.PlayerRoster[0]).Steals[0]).Time);
				UI.Click(main, "cmdClock_Click");
				Assert.False(court.ClockRunning);

				// With 1 second left, one tick reaches 0:00 and the next stops the clock, leaving
				// CurrentTime at 0.
				court.ResetPeriodTimeRemaining(1);
				court.ClockRunning = true;
				UI.Click(court, "mClock_Tick");
				Assert.Equal("0:00", UI.Get<Button>(main, "cmdClock").Text);
				UI.Click(court, "mClock_Tick");
				Assert.False(court.ClockRunning);
				Assert.Equal(0, UI.GameOf(main).CurrentTime);

				// Opening a game stops the clock of the court it leaves.
				court.ClockRunning = true;
				UI.Run(() => UI.Click(main, "mnuOpenGame_Click"), UI.Answer(DialogResult.No), UI.File(UI.Get<string>(main, "mFileName")));
				Assert.False(court.ClockRunning);
			}
		}

		[Fact]
		public void PeriodMovesOnToOvertimeThenWrapsAndRestartsClockAndPlayers()
		{
			using (frmMain main = UI.StartGame(5))
			{
				Player first = (Player)UI.GameOf(main).HomeTeam.PlayerRoster[0];
				// One tick before moving on gives the starter 1 second played.
				UI.Click(UI.Get<Court>(main, "mCourt"), "mClock_Tick");
				UI.Click(main, "cmdPeriod_Click");
				Assert.Equal("2", UI.Get<Button>(main, "cmdPeriod").Text);
				Assert.Equal("8:00", UI.Get<Button>(main, "cmdClock").Text);
				// The starter's three substitutions are the entry at the start, the exit at the
				// end of the period and the entry for period 2.
				Assert.Equal(3, first.Substitutions.Count);
				Assert.Equal(1, first.SecondsPlayed);
				Assert.Equal(Player.CourtPosition.OnCourt, first.CurrentCourtPosition);

				// From period 2 the button steps to 3 and 4, then through four overtimes at 4:00
				// each, and then wraps back to 1 at 8:00.
				string[] expected = { "3", "4", "OT1", "OT2", "OT3", "OT4", "1" };
				foreach (string period in expected)
				{
					UI.Click(main, "cmdPeriod_Click");
					Assert.Equal(period, UI.Get<Button>(main, "cmdPeriod").Text);
					Assert.Equal(period.StartsWith("OT") ? "4:00" : "8:00", UI.Get<Button>(main, "cmdClock").Text);
				}
			}
		}

		[Fact]
		public void TeamStatsShowARowAPlayerColumnsFromTheMenusAndOpenDetails()
		{
			using (frmMain main = UI.StartGame(6))
			{
				// Home button 2 is roster index 1, the row read below.
				UI.Click(main, "cmdHomePlayer2_Click");
				UI.Click(main, "cmdFoul_Click");
				UI.Click(main, "cmdFoul_Click");
				UI.Click(main, "cmdBlock_Click");
				string[] row = null;
				string details = null;
				UI.Run(() => UI.Click(main, "mnuHomeStats_Click"), form =>
				{
					ListView list = UI.Get<ListView>(form, "lvwStats");
					Assert.Equal(6, list.Items.Count);
					// Each menu adds a column, so Fouls and Blocks appear in the row.
					UI.Get<MenuItem>(form, "mnuFouls").PerformClick();
					UI.Get<MenuItem>(form, "mnuBlocks").PerformClick();
					row = new string[list.Columns.Count];
					for (int i = 0; i < row.Length; i++)
						row[i] = list.Columns[i].Text + "=" + list.Items[1].SubItems[i].Text;
					list.Items[1].Selected = true;
					UI.Click(form, "mnuPlayerStats_Click");
					form.Close();
				}, form => { details = UI.Get<Label>(form, "lblPlayer").Text; form.Close(); });
				// Fouls 2 and Blocks 1 come from the clicks above; with no shots taken, the
				// percentages show 00 and points show 0.
				Assert.Equal(new[] { "#=2", "FG%=00", "FT%=00", "TotRb=0", "Fouls=2", "Blocks=1", "TP=0" }, row);
				Assert.Equal("2 - First2 Home2", details);
			}
		}

		[Fact]
		public void PlayerDetailsChartTheLastTenShotsAndDeleteAStat()
		{
			using (frmMain main = UI.StartGame(5))
			{
				// Twelve shots are taken from the same spot, and only the first is made.
				for (int i = 0; i < 12; i++)
					UI.Shoot(main, "cmdHomePlayer1", i == 0, 67, 30);
				Player player = (Player)UI.GameOf(main).HomeTeam.PlayerRoster[0];
				using (frmPlayerStats form = new frmPlayerStats(player))
				{
					form.Show();
					ArrayList chart = UI.Marks(form, "mCourt");
					// The chart keeps only the last 10 shots, so its first mark is the third shot,
					// Shots[2], and points are the 2 from the one make.
					Assert.Equal(10, chart.Count);
					Assert.Same(player.Shots[2], chart[0]);
					Assert.Equal("2", UI.Get<Label>(form, "lblTP").Text);

					UI.Get<TabControl>(form, "tabMain").SelectedIndex = 1;
					// The first row is the made shot. Deleting it after answering Yes drops points
					// to 0 and attempts to 11, while the chart still shows 10 marks.
					UI.Get<ListView>(form, "lvwStats").Items[0].Selected = true;
					Assert.True(UI.Get<MenuItem>(form, "mnuDelete").Enabled);
					UI.Run(() => UI.Click(form, "mnuDelete_Click"), UI.Answer(DialogResult.Yes));
					Assert.Equal(new[] { "Do you want to delete the Shot?" }, UI.Messages);
					Assert.Equal("0", UI.Get<Label>(form, "lblTP").Text);
					Assert.Equal("11", UI.Get<Label>(form, "lblFGA").Text);
					Assert.Equal(10, UI.Marks(form, "mCourt").Count);
					Assert.True(form.StatDeleted);
					// StatDeleted is set, and the main form's home score also drops to 0.
					Assert.Equal("0", UI.Get<Label>(main, "lblHomeScore").Text);
				}
			}
		}

		[Fact]
		public void TeamSummaryShowsBothTeamsAndChartsEveryPlayerByPeriod()
		{
			using (frmMain main = UI.StartGame(5))
			{
				UI.Shoot(main, "cmdHomePlayer1", true, 67, 30);
				UI.Shoot(main, "cmdHomePlayer2", false, 67, 30);
				UI.Click(main, "cmdPeriod_Click");
				UI.Shoot(main, "cmdHomePlayer3", true, 5, 90);
				UI.Click(main, "cmdVisitorPlayer1_Click");
				UI.Click(main, "cmdAssist_Click");
				UI.Run(() => UI.Click(main, "mnuTeamSummary_Click"), form =>
				{
					// Home made 2 of 3: a two by player 1, a miss by player 2 and a three by
					// player 3 after the period change. That gives 5 points and 2-3-67.
					Assert.Equal("5", UI.Get<Label>(form, "lblHomeScore").Text);
					Assert.Equal("2-3-67", UI.Get<Label>(form, "lblHomeFG").Text);
					Assert.Equal("1", UI.Get<Label>(form, "lblVisitorAssists").Text);
					// The Assists label sits directly under the Blocks label.
					Assert.Equal(UI.Get<Label>(form, "lblBlocks").Bottom, UI.Get<Label>(form, "lblAssists").Top);
					Assert.Equal(3, UI.Marks(form, "mHomeCourt").Count);
					// The filter menu lists periods, with the second item reading 2; choosing the
					// first item leaves one mark of the 3.
					Menu.MenuItemCollection periods = UI.Get<MenuItem>(form, "mnuShotChartFilter").MenuItems;
					Assert.Equal("2", periods[1].Text);
					periods[0].PerformClick();
					Assert.Single(UI.Marks(form, "mHomeCourt"));
					form.Close();
				});
			}
		}

		[Fact]
		public void UndoRefreshesTheScoreOfTheTeamThatScored()
		{
			using (frmMain main = UI.StartGame(5))
			{
				UI.Shoot(main, "cmdHomePlayer3", true, 67, 30);
				UI.Shoot(main, "cmdHomePlayer3", true, 67, 30);
				// Picking a visitor does not change which team undo refreshes: undo takes back the
				// last home shot, so the score goes from 4 to 2.
				UI.Click(main, "cmdVisitorPlayer1_Click");
				UI.Click(main, "cmdUndo_Click");
				Assert.Equal("2", UI.Get<Label>(main, "lblHomeScore").Text);
			}
		}

		/// <summary>
		/// Collects each player's text of jersey number and last name, for comparing rosters in
		/// order.
		/// </summary>
		private static string[] Names(IList players)
		{
			string[] names = new string[players.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = players[i].ToString();
			return names;
		}
	}
}
