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
					UI.Tap(form, "picChooseColor", 60);
					foreach (string[] p in new[] { new[] { "Ann", "Lee", "4" }, new[] { "Bo", "Ray", "12" }, new[] { "Cy", "Orr", "7" } })
					{
						UI.Get<TextBox>(form, "txtFirstName").Text = p[0];
						UI.Get<TextBox>(form, "txtLastName").Text = p[1];
						UI.Get<TextBox>(form, "txtJerseyNumber").Text = p[2];
						UI.Click(form, "newSavePlayer_Click");
					}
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
			using (frmMain main = UI.StartGame(6))
			{
				Game game = UI.GameOf(main);
				Assert.Equal(4, game.NumberOfPeriods);
				Assert.Equal(480, game.CurrentTime);
				Assert.Equal("Home", UI.Get<Label>(main, "lblHome").Text);
				Assert.Equal("Visitors", UI.Get<Label>(main, "lblVisitor").Text);
				Assert.Equal("8:00", UI.Get<Button>(main, "cmdClock").Text);
			}
		}

		[Fact]
		public void SubPutsPlayersOnCourtButtons()
		{
			using (frmMain main = UI.StartGame(7))
			{
				Assert.Equal("1", UI.Get<Button>(main, "cmdHomePlayer1").Text);
				Assert.Equal("5", UI.Get<Button>(main, "cmdVisitorPlayer5").Text);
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
				UI.Shoot(main, "cmdHomePlayer3", true, 67, 30);
				UI.Shoot(main, "cmdHomePlayer3", true, 5, 90);
				Assert.Equal("5", UI.Get<Label>(main, "lblHomeScore").Text);
				Assert.Equal("3 Shot", UI.Get<Label>(main, "lblLastStat").Text);
				Assert.Single(UI.Get<ArrayList>(UI.Get<Court>(main, "mCourt"), "mCurrentShots"));
			}
		}

		[Fact]
		public void NothingIsRecordedWithoutAPlayer()
		{
			using (frmMain main = UI.StartGame(5))
			{
				UI.Run(() => UI.Tap(UI.Get<Court>(main, "mCourt"), 67, 30), UI.Answer(DialogResult.OK));
				UI.Run(() => UI.Click(main, "cmdFoul_Click"), UI.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Select a player." }, UI.Messages);
				Assert.Equal(0, UI.GameOf(main).HomeTeam.TotalFouls + UI.GameOf(main).VisitingTeam.FieldGoalsAttempted);
			}
		}

		[Fact]
		public void EveryOtherStatIsRecordedForThePickedPlayer()
		{
			using (frmMain main = UI.StartGame(5))
			{
				UI.Click(main, "cmdVisitorPlayer2_Click");
				foreach (string button in new[] { "cmdMadeFreeThrow", "cmdMissedFreeThrow", "cmdORebound", "cmdDRebound",
					"cmdAssist", "cmdSteal", "cmdTurnover", "cmdFoul", "cmdBlock" })
					UI.Click(main, button + "_Click");
				Player p = (Player)UI.GameOf(main).VisitingTeam.PlayerRoster[1];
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
				UI.Click(main, "cmdUndo_Click");
				Assert.Equal("0", UI.Get<Label>(main, "lblHomeScore").Text);
				Assert.Empty(UI.Get<ArrayList>(UI.Get<Court>(main, "mCourt"), "mCurrentShots"));
				Assert.Empty(((Player)UI.GameOf(main).HomeTeam.PlayerRoster[0]).Shots);
			}
		}

		private static string[] Names(IList players)
		{
			string[] names = new string[players.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = players[i].ToString();
			return names;
		}
	}
}
