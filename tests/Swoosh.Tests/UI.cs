using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Swoosh.PPC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Swoosh.Tests
{
	/// <summary>
	/// Drives the program's forms as its menus and buttons do, and answers the modal windows
	/// (message boxes, file dialogs, the program's own dialogs) that open meanwhile.
	/// </summary>
	internal static class UI
	{
		/// <summary>A folder for the files a test saves.</summary>
		public static readonly string Dir;

		static UI()
		{
			// test.runsettings gives the tests a home of their own, where Mono keeps the
			// registry; it is emptied first, so each run is a new install.
			string home = Environment.GetEnvironmentVariable("HOME");
			if (Path.GetFileName(home) != "swoosh-tests-home")
				throw new InvalidOperationException("Run the tests with dotnet test, which sets HOME from test.runsettings.");
			if (Directory.Exists(home))
				Directory.Delete(home, true);
			Dir = Path.Combine(home, "files");
			Directory.CreateDirectory(Dir);
		}

		/// <summary>The texts of the message boxes shown during the last Run.</summary>
		public static List<string> Messages = new List<string>();

		/// <summary>
		/// Runs action; each modal window that opens meanwhile is handed to the next answer. A
		/// window with no answer left is cancelled and the test fails.
		/// </summary>
		public static void Run(Action action, params Action<Form>[] answers)
		{
			Messages = new List<string>();
			var pending = new Queue<Action<Form>>(answers);
			var seen = new List<Form>();
			bool unexpected = false;
			bool late = false;
			Exception failure = null;
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			Timer timer = new Timer();
			timer.Interval = 30;
			timer.Tick += delegate
			{
				if (clock.Elapsed.TotalSeconds > 20)
				{
					// A window nobody answers: close it, so the test fails instead of hanging.
					late = true;
					foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
						if (form.Modal)
							form.DialogResult = DialogResult.Cancel;
					return;
				}
				foreach (Form form in Application.OpenForms)
				{
					if (!form.Modal || !form.Visible || seen.Contains(form))
						continue;
					seen.Add(form);
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
						Messages.Add((string)text.GetValue(form));
					if (pending.Count == 0)
					{
						unexpected = true;
						form.DialogResult = DialogResult.Cancel;
					}
					else
					{
						// Posted, so that the answer may itself open a window and be answered. A
						// failing answer closes its window and fails the test.
						Action<Form> answer = pending.Dequeue();
						form.BeginInvoke((MethodInvoker)delegate
						{
							try { answer(form); }
							catch (Exception e) { failure = failure ?? e; form.DialogResult = DialogResult.Cancel; }
						});
					}
					return;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
				throw failure;
			Assert.False(late, "A window stayed open.");
			Assert.False(unexpected, "A window opened that the test did not expect: " + string.Join(" | ", Messages));
			Assert.True(pending.Count == 0, "A window the test expected did not open.");
		}

		/// <summary>Starts the program as a user does, going on with Try.</summary>
		public static frmMain Start()
		{
			frmMain main = new frmMain();
			Run(main.Show, form => Click(form, "mnuTry_Click"));
			return main;
		}

		/// <summary>
		/// Starts the program and makes a game through Game > New Game: two teams saved as files
		/// and opened, four 8-minute periods, 4-minute overtime, then five players a team put on
		/// court through Sub.
		/// </summary>
		public static frmMain StartGame(int players)
		{
			frmMain main = Start();
			string home = SaveTeam("Home", players);
			string visitors = SaveTeam("Visitors", players);
			Run(() => Click(main, "mnuNewGame_Click"),
				form =>
				{
					Get<TextBox>(form, "txtNumberOfPeriods").Text = "4";
					Get<TextBox>(form, "txtPeriodLength").Text = "8";
					Get<TextBox>(form, "txtOverTimePeriodLength").Text = "4";
					Click(form, "cmdOpenHomeTeam_Click");
					Click(form, "cmdOpenVisitingTeam_Click");
					Click(form, "mnuSave_Click");
				},
				File(home), File(visitors), File(NewFile(".game")));
			Run(() => Click(main, "mnuSubs_Click"), form =>
			{
				foreach (string list in new[] { "lvwHomeTeam", "lvwVisitingTeam" })
					for (int i = 0; i < 5 && i < players; i++)
						Get<ListView>(form, list).Items[i].Checked = true;
				Click(form, "mnuOK_Click");
			});
			return main;
		}

		/// <summary>A team whose players wear 1 to the given number.</summary>
		public static Team NewTeam(string name, int players)
		{
			Team team = new Team();
			team.Name = name;
			team.Nickname = name + "s";
			for (int i = 1; i <= players; i++)
			{
				Player p = new Player();
				p.FirstName = "First" + i;
				p.LastName = name + i;
				p.JerseyNumber = i.ToString();
				team.PlayerRoster.Add(p);
			}
			return team;
		}

		/// <summary>Saves a team whose players wear 1 to the given number.</summary>
		public static string SaveTeam(string name, int players)
		{
			string file = NewFile(".team");
			NewTeam(name, players).Save(file);
			return file;
		}

		public static string NewFile(string extension)
		{
			return Path.Combine(Dir, Guid.NewGuid().ToString("N") + extension);
		}

		/// <summary>The game that the main screen holds.</summary>
		public static Game GameOf(frmMain main)
		{
			return Get<Game>(main, "mGame");
		}

		/// <summary>Picks a player button, then Make or Miss, then taps the court at (x, y).</summary>
		public static void Shoot(frmMain main, string playerButton, bool made, int x, int y)
		{
			Click(main, playerButton + "_Click");
			Click(main, made ? "cmdMake_Click" : "cmdMiss_Click");
			Tap(Get<Court>(main, "mCourt"), x, y);
		}

		/// <summary>Taps a court control, drawn first as it is on screen.</summary>
		public static void Tap(Court court, int x, int y)
		{
			court.CourtImage();
			MouseUp(court, x, y);
		}

		/// <summary>Taps a control of a form at x.</summary>
		public static void Tap(Form form, string control, int x)
		{
			MouseUp(Get<Control>(form, control), x, 1);
		}

		private static void MouseUp(Control control, int x, int y)
		{
			control.GetType().GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		/// <summary>The shots that a form's court control shows.</summary>
		public static System.Collections.ArrayList Marks(object form, string court)
		{
			return Get<System.Collections.ArrayList>(Get<Court>(form, court), "mCurrentShots");
		}

		/// <summary>Answers a message box.</summary>
		public static Action<Form> Answer(DialogResult result)
		{
			return form => form.DialogResult = result;
		}

		/// <summary>Answers an open or save dialog with a file name, as a user types it.</summary>
		public static Action<Form> File(string fileName)
		{
			return form =>
			{
				object dialog = Get<object>(form, "owner");
				Get<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
				Get<Button>(dialog, "openSaveButton").PerformClick();
			};
		}

		/// <summary>Calls a form's event handler as its control does.</summary>
		public static void Click(object target, string handler)
		{
			MethodInfo method = target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
			method.Invoke(target, new object[] { null, EventArgs.Empty });
		}

		public static T Get<T>(object target, string field)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return (T)f.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}
	}
}
