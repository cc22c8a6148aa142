using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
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
			Timer timer = new Timer();
			timer.Interval = 30;
			timer.Tick += delegate
			{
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
						pending.Dequeue()(form);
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
			Assert.False(unexpected, "A window opened that the test did not expect: " + string.Join(" | ", Messages));
			Assert.True(pending.Count == 0, "A window the test expected did not open.");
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

		public static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
		}
	}
}
