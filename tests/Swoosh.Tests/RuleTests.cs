/*
 * Tests the checks behind the program's forms: required player fields, the order in which game
 * fields are checked, the five-player limit and the no-change case in substitutions, and a trial
 * that has run out. Each test answers the message boxes it raises and looks at both the message
 * and what was left unchanged.
 */
using System;
using System.Windows.Forms;
using Swoosh.PPC;
using Xunit;

namespace Swoosh.Tests
{
	/// <summary>The checks and limits that the program's jobs rest on.</summary>
	public class RuleTests
	{
		[Fact]
		public void APlayerNeedsALastNameAndANumericJerseyAndAnEditStaysInPlace()
		{
			using (frmTeam form = new frmTeam())
			{
				form.Show();
				// An empty last name, a missing jersey and a non-numeric jersey are each refused,
				// leaving the roster empty.
				string[][] tries = { new[] { "", "" }, new[] { "Lee", "" }, new[] { "Lee", "x" } };
				foreach (string[] t in tries)
				{
					UI.Get<TextBox>(form, "txtLastName").Text = t[0];
					UI.Get<TextBox>(form, "txtJerseyNumber").Text = t[1];
					UI.Run(() => UI.Click(form, "cmdSavePlayer_Click"), UI.Answer(DialogResult.OK));
				}
				Team team = form.NewTeam;
				Assert.Empty(team.PlayerRoster);

				// Lee is still in the last-name box, so only a valid jersey number is needed now.
				UI.Get<TextBox>(form, "txtJerseyNumber").Text = "4";
				UI.Click(form, "cmdSavePlayer_Click");
				UI.Get<ListView>(form, "lvwPlayers").Items[0].Selected = true;
				UI.Get<TextBox>(form, "txtLastName").Text = "Leigh";
				// With the row selected, saving edits that player instead of adding a new one.
				UI.Click(form, "cmdSavePlayer_Click");
				Assert.Equal("4 Leigh", Assert.Single(team.PlayerRoster).ToString());
			}
		}

		[Fact]
		public void GameFieldsAreCheckedInFormOrder()
		{
			using (frmGame form = new frmGame())
			{
				form.Show();
				var steps = new[]
				{
					new[] { "txtNumberOfPeriods", "4", "The number of periods is invalid." },
					new[] { "txtPeriodLength", "8", "The period length is invalid." },
					new[] { "txtOverTimePeriodLength", "4", "The overtime period length is invalid." },
					new[] { "txtStartDateTime", "12/14/2026 19:30", "The start date and time is invalid." },
				};
				// Every field is invalid to start with; each save reports only the first bad
				// field, which is then fixed before the next save.
				UI.Get<TextBox>(form, "txtStartDateTime").Text = "never";
				foreach (string[] step in steps)
				{
					UI.Run(() => UI.Click(form, "mnuSave_Click"), UI.Answer(DialogResult.OK));
					Assert.Equal(new[] { step[2] }, UI.Messages);
					UI.Get<TextBox>(form, step[0]).Text = step[1];
				}
				UI.Run(() => UI.Click(form, "mnuSave_Click"), UI.Answer(DialogResult.OK));
				// With the fields valid, a home team alone is still not enough: the visiting team
				// is asked for and the form stays open.
				form.mHomeTeam = new Team();
				UI.Run(() => UI.Click(form, "mnuSave_Click"), UI.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Select a visiting team." }, UI.Messages);
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
		}

		[Fact]
		public void SubTakesFiveATeamAtMostAndAnUnchangedLineUpRecordsNothing()
		{
			using (frmMain main = UI.StartGame(7))
			{
				Team home = UI.GameOf(main).HomeTeam;
				UI.Run(() => UI.Click(main, "mnuSubs_Click"), form =>
				{
					// Checking a sixth home player is refused with a message, and Cancel then
					// leaves the sixth player benched.
					UI.Get<ListView>(form, "lvwHomeTeam").Items[5].Checked = true;
					UI.Click(form, "mnuOK_Click");
					UI.Click(form, "mnuCancel_Click");
				}, UI.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Only select 5 players for Home." }, UI.Messages);
				Assert.Equal(Player.CourtPosition.Bench, ((Player)home.PlayerRoster[5]).CurrentCourtPosition);

				// Pressing OK with the line-up unchanged records no new substitution.
				UI.Run(() => UI.Click(main, "mnuSubs_Click"), form => UI.Click(form, "mnuOK_Click"));
				Assert.Single(((Player)home.PlayerRoster[0]).Substitutions);

				UI.Run(() => UI.Click(main, "mnuSubs_Click"), form =>
				{
					// Benching all home players adds an exit for each; their empty buttons show ##
					// while the visitors stay on.
					UI.Click(form, "cmdBenchAllHome_Click");
					UI.Click(form, "mnuOK_Click");
				});
				Assert.Equal(2, ((Player)home.PlayerRoster[0]).Substitutions.Count);
				Assert.Equal("##", UI.Get<Button>(main, "cmdHomePlayer1").Text);
				Assert.Equal("1", UI.Get<Button>(main, "cmdVisitorPlayer1").Text);
			}
		}

		[Fact]
		public void TheInstallDateIsKeptAndATrialPastThirtyDaysDisablesTry()
		{
			// Another product of the same maker, so the program's own trial is left alone.
			Assert.NotNull(UI.Dir); // a new install
			clsRegKey.ProductCodes product = clsRegKey.ProductCodes.Swoosh_2004_Season;
			// This first construction is what the test relies on to have the stored subkey in
			// place for the OpenSubKey call below.
			new clsRegKey(product);
			Microsoft.Win32.RegistryKey stored = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ObvaLinIT\4", true);
			// The stored install value is overwritten so that the key read next reports an install
			// date past the trial.
			stored.SetValue("RegDate", "K1A1");
			stored.Close();

			clsRegKey key = new clsRegKey(product);
			Assert.Equal(new DateTime(2010, 1, 1), key.DateInstalled);
			using (var form = new frmEnterRegistrationKey(key))
			{
				// A trial past 30 days disables Try and says so.
				Assert.False(UI.Get<MenuItem>(form, "mnuTry").Enabled);
				Assert.Equal("Trial period has expired.", UI.Get<Label>(form, "lblDaysLeft").Text);
			}
		}
	}
}
