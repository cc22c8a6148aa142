using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Swoosh;
using System.Globalization;
using Microsoft.WindowsCE.Forms;

namespace Swoosh.PPC
{
	/// <summary>
	/// Summary description for frmGame.
	/// </summary>
	public class frmGame : System.Windows.Forms.Form
	{
		public Game mGame;
		public string mFileName;
		public Team mHomeTeam;
		public Team mVisitingTeam;

		#region Form Controls

		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuCancel;
		private System.Windows.Forms.TextBox txtNumberOfPeriods;
		private System.Windows.Forms.TextBox txtPeriodLength;
		private System.Windows.Forms.Label lblHomeTeam;
		private System.Windows.Forms.Label lblVisitingTeam;
		private System.Windows.Forms.Button cmdOpenHomeTeam;
		private System.Windows.Forms.Button cmdOpenVisitingTeam;
		private System.Windows.Forms.Button cmdNewHomeTeam;
		private System.Windows.Forms.Button cmdNewVisitingTeam;
		private System.Windows.Forms.Label lblNumberOfPeriods;
		private System.Windows.Forms.Label lblPeriodLength;
		private System.Windows.Forms.Label lblStartDateTime;
		private System.Windows.Forms.Label lblOverTimePeriodLength;
		private System.Windows.Forms.TextBox txtOverTimePeriodLength;
		private System.Windows.Forms.TextBox txtStartDateTime;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="frmGame"/> class.
		/// </summary>
		public frmGame()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Text = clsApp.AppTitle;

			mGame = new Game();
			mFileName = "";

			// Default start is now, shown in the device's short date and time formats.
			txtStartDateTime.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="frmGame"/> class.
		/// </summary>
		/// <param name="FileName">Name of the file.</param>
		public frmGame(string FileName) : this()
		{
			mFileName = FileName;
			// Runs after the default constructor, so mGame already exists; the form boxes are not
			// filled from the opened game, and Save overwrites its values from the boxes.
			mGame.Open(mFileName);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"></see> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the new game.
		/// </summary>
		/// <value>The new game.</value>
		public Game NewGame
		{
			// Callers read this after the form closes with OK to get the saved game.
			get { return mGame; }		//Get the game object from the form
		}

		/// <summary>
		/// Gets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName
		{
			get { return mFileName; }
		}

		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuCancel = new System.Windows.Forms.MenuItem();
			this.txtNumberOfPeriods = new System.Windows.Forms.TextBox();
			this.txtPeriodLength = new System.Windows.Forms.TextBox();
			this.txtStartDateTime = new System.Windows.Forms.TextBox();
			this.lblHomeTeam = new System.Windows.Forms.Label();
			this.lblVisitingTeam = new System.Windows.Forms.Label();
			this.cmdOpenHomeTeam = new System.Windows.Forms.Button();
			this.cmdOpenVisitingTeam = new System.Windows.Forms.Button();
			this.cmdNewHomeTeam = new System.Windows.Forms.Button();
			this.cmdNewVisitingTeam = new System.Windows.Forms.Button();
			this.lblNumberOfPeriods = new System.Windows.Forms.Label();
			this.lblPeriodLength = new System.Windows.Forms.Label();
			this.lblStartDateTime = new System.Windows.Forms.Label();
			this.lblOverTimePeriodLength = new System.Windows.Forms.Label();
			this.txtOverTimePeriodLength = new System.Windows.Forms.TextBox();
			this.mnuMain.MenuItems.Add(this.mnuSave);
			this.mnuMain.MenuItems.Add(this.mnuCancel);
			this.mnuSave.Text = "Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			this.mnuCancel.Text = "Cancel";
			this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
			this.txtNumberOfPeriods.Location = new System.Drawing.Point(144, 8);
			this.txtNumberOfPeriods.Size = new System.Drawing.Size(24, 22);
			this.txtNumberOfPeriods.Text = "";
			this.txtNumberOfPeriods.LostFocus += new System.EventHandler(this.Textbox_LostFocus);
			this.txtNumberOfPeriods.GotFocus += new System.EventHandler(this.Textbox_GotFocus);
			this.txtPeriodLength.Location = new System.Drawing.Point(144, 32);
			this.txtPeriodLength.Size = new System.Drawing.Size(24, 22);
			this.txtPeriodLength.Text = "";
			this.txtPeriodLength.LostFocus += new System.EventHandler(this.Textbox_LostFocus);
			this.txtPeriodLength.GotFocus += new System.EventHandler(this.Textbox_GotFocus);
			this.txtStartDateTime.Location = new System.Drawing.Point(8, 104);
			this.txtStartDateTime.Size = new System.Drawing.Size(224, 22);
			this.txtStartDateTime.Text = "";
			this.txtStartDateTime.LostFocus += new System.EventHandler(this.Textbox_LostFocus);
			this.txtStartDateTime.GotFocus += new System.EventHandler(this.Textbox_GotFocus);
			this.lblHomeTeam.Location = new System.Drawing.Point(8, 136);
			this.lblHomeTeam.Size = new System.Drawing.Size(112, 20);
			this.lblHomeTeam.Text = "Select Home Team";
			this.lblVisitingTeam.Location = new System.Drawing.Point(8, 168);
			this.lblVisitingTeam.Size = new System.Drawing.Size(120, 20);
			this.lblVisitingTeam.Text = "Select Visiting Team";
			this.cmdOpenHomeTeam.Location = new System.Drawing.Point(128, 136);
			this.cmdOpenHomeTeam.Size = new System.Drawing.Size(48, 20);
			this.cmdOpenHomeTeam.Text = "Open";
			this.cmdOpenHomeTeam.Click += new System.EventHandler(this.cmdOpenHomeTeam_Click);
			this.cmdOpenVisitingTeam.Location = new System.Drawing.Point(128, 168);
			this.cmdOpenVisitingTeam.Size = new System.Drawing.Size(48, 20);
			this.cmdOpenVisitingTeam.Text = "Open";
			this.cmdOpenVisitingTeam.Click += new System.EventHandler(this.cmdOpenVisitingTeam_Click);
			this.cmdNewHomeTeam.Location = new System.Drawing.Point(184, 136);
			this.cmdNewHomeTeam.Size = new System.Drawing.Size(48, 20);
			this.cmdNewHomeTeam.Text = "New";
			this.cmdNewHomeTeam.Click += new System.EventHandler(this.cmdNewHomeTeam_Click);
			this.cmdNewVisitingTeam.Location = new System.Drawing.Point(184, 168);
			this.cmdNewVisitingTeam.Size = new System.Drawing.Size(48, 20);
			this.cmdNewVisitingTeam.Text = "New";
			this.cmdNewVisitingTeam.Click += new System.EventHandler(this.cmdNewVisitingTeam_Click);
			this.lblNumberOfPeriods.Location = new System.Drawing.Point(8, 8);
			this.lblNumberOfPeriods.Size = new System.Drawing.Size(80, 20);
			this.lblNumberOfPeriods.Text = "# of Periods";
			this.lblPeriodLength.Location = new System.Drawing.Point(8, 32);
			this.lblPeriodLength.Size = new System.Drawing.Size(128, 20);
			this.lblPeriodLength.Text = "Period Length (min)";
			this.lblStartDateTime.Location = new System.Drawing.Point(8, 80);
			this.lblStartDateTime.Size = new System.Drawing.Size(104, 20);
			this.lblStartDateTime.Text = "Start Date && Time";
			this.lblOverTimePeriodLength.Location = new System.Drawing.Point(8, 56);
			this.lblOverTimePeriodLength.Size = new System.Drawing.Size(136, 20);
			this.lblOverTimePeriodLength.Text = "Overtime Length (min)";
			this.txtOverTimePeriodLength.Location = new System.Drawing.Point(144, 56);
			this.txtOverTimePeriodLength.Size = new System.Drawing.Size(24, 22);
			this.txtOverTimePeriodLength.Text = "";
			this.txtOverTimePeriodLength.LostFocus += new System.EventHandler(this.txtOverTimePeriodLength_LostFocus);
			this.txtOverTimePeriodLength.GotFocus += new System.EventHandler(this.txtOverTimePeriodLength_GotFocus);
			this.ControlBox = false;
			this.Controls.Add(this.lblOverTimePeriodLength);
			this.Controls.Add(this.txtOverTimePeriodLength);
			this.Controls.Add(this.lblStartDateTime);
			this.Controls.Add(this.lblPeriodLength);
			this.Controls.Add(this.lblNumberOfPeriods);
			this.Controls.Add(this.cmdNewVisitingTeam);
			this.Controls.Add(this.cmdNewHomeTeam);
			this.Controls.Add(this.cmdOpenVisitingTeam);
			this.Controls.Add(this.cmdOpenHomeTeam);
			this.Controls.Add(this.lblVisitingTeam);
			this.Controls.Add(this.lblHomeTeam);
			this.Controls.Add(this.txtStartDateTime);
			this.Controls.Add(this.txtPeriodLength);
			this.Controls.Add(this.txtNumberOfPeriods);
			this.Menu = this.mnuMain;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Handles the Click event of the mnuCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form without changing mGame or writing a file.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Validates the form.
		/// </summary>
		/// <returns></returns>
		private Boolean ValidateForm()
		{
			// Each field is parsed only to test it and the value is thrown away; the save step
			// parses the same text again. The first bad field gets focus and stops the checks, so
			// fields are reported in form order.
			try
			{
				// Only the format is checked: zero and negative numbers pass, and text too large
				// for an int fails here like any other bad text.
				int.Parse(txtNumberOfPeriods.Text);
			}
			catch
			{
				clsApp.MsgOKOnly("The number of periods is invalid.");
				txtNumberOfPeriods.Focus();
				return false;
			}
			try
			{
				int.Parse(txtPeriodLength.Text);
			}
			catch
			{
				clsApp.MsgOKOnly("The period length is invalid.");
				txtPeriodLength.Focus();
				return false;
			}
			try
			{
				int.Parse(txtOverTimePeriodLength.Text);
			}
			catch
			{
				clsApp.MsgOKOnly("The overtime period length is invalid.");
				txtOverTimePeriodLength.Focus();
				return false;
			}
			try
			{
				// Parsed with the device culture, the same as the save step and the default text,
				// so text that passes here also parses there.
				DateTime.Parse(txtStartDateTime.Text, CultureInfo.CurrentCulture);
			}
			catch
			{
				clsApp.MsgOKOnly("The start date and time is invalid.");
				txtStartDateTime.Focus();
				return false;
			}

			// The team checks come after the field checks, so a team is asked for only once every
			// field parses.
			if (mHomeTeam == null)
			{
				clsApp.MsgOKOnly("Select a home team.");
				return false;
			}

			if (mVisitingTeam == null)
			{
				clsApp.MsgOKOnly("Select a visiting team.");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Handles the Click event of the mnuSave control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Validate Form
				if (!ValidateForm())
					return;

				//Generate new Game
				mGame.NumberOfPeriods = int.Parse(this.txtNumberOfPeriods.Text);
                // The box is entered in minutes but stored in seconds, so 20 becomes 1200;
                // PeriodLength and OverTimePeriodLength are both kept in seconds.
                mGame.PeriodLength = int.Parse(this.txtPeriodLength.Text) * 60;
                mGame.OverTimePeriodLength = int.Parse(this.txtOverTimePeriodLength.Text) * 60;
				mGame.StartDateTime = DateTime.Parse(this.txtStartDateTime.Text, CultureInfo.CurrentCulture);
				// The game clock starts at a full period and is meant to count down from it; this
				// must follow the PeriodLength assignment or it picks up the old value.
				mGame.CurrentTime = mGame.PeriodLength;

				mGame.HomeTeam = mHomeTeam;
				mGame.VisitingTeam = mVisitingTeam;

				//Save Game to file
				if (mFileName.Length <= 0)
				{
					SaveFileDialog sfd = new SaveFileDialog();
					sfd.Filter = clsApp.GameFilter;
					// Team names are run together to suggest a file name, such as the names
					// "Hawks" and "Owls" giving "HawksOwls".
					sfd.FileName = mGame.HomeTeam.Name + mGame.VisitingTeam.Name;
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						mFileName = sfd.FileName;
					}
				}

				// A cancelled save dialog leaves the name empty, so nothing is written and the
				// form stays open with the entered values.
				if (mFileName.Length > 0)
				{
					mGame.Save(mFileName);
					// Setting DialogResult closes the modal form; it is set only after Save
					// returns, so a failed save leaves the form open.
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception myException)
			{
				// Any failure in parsing, the dialog or Save is shown as its message, and the form
				// stays open.
				clsApp.MsgOKOnly(myException.Message);
			}
		}

		/// <summary>
		/// Opens the team.
		/// </summary>
		/// <returns></returns>
		private Team OpenTeam()
		{
			Team myTeam = new Team();
			OpenFileDialog ofd = new OpenFileDialog();

			ofd.Filter = clsApp.TeamFilter;
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				// An exception from Open reaches the caller's handler, so the team field it would
				// have set is left as it was.
				myTeam.Open(ofd.FileName);
				return myTeam;
			}

			// Null means the user cancelled; the callers then clear that team, so Save asks for
			// one again.
			return null;
		}

		/// <summary>
		/// Handles the Click event of the cmdOpenHomeTeam control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cmdOpenHomeTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				mHomeTeam = OpenTeam();
				if (mHomeTeam != null)
				{
					lblHomeTeam.Text = mHomeTeam.Name;
				}
				else
					lblHomeTeam.Text = "Select Home Team";
			}
			catch (Exception e2)
			{
				clsApp.MsgOKOnly(e2.Message);
			}
		}

		/// <summary>
		/// Handles the Click event of the cmdOpenVisitingTeam control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cmdOpenVisitingTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				mVisitingTeam = OpenTeam();
				if (mVisitingTeam != null)
				{
					lblVisitingTeam.Text = mVisitingTeam.Name;
				}
				else
					lblVisitingTeam.Text = "Select Visiting Team";
			}
			catch (Exception e2)
			{
				clsApp.MsgOKOnly (e2.Message);
			}
		}

		/// <summary>
		/// Handles the Click event of the cmdNewHomeTeam control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cmdNewHomeTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmTeam frm = new frmTeam();
				// The team is taken only on OK; cancelling keeps any team chosen earlier.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					mHomeTeam = frm.NewTeam;
					lblHomeTeam.Text = mHomeTeam.Name;
				}
			}
			catch (Exception me)
			{
				clsApp.MsgOKOnly (me.Message);
			}
		}

		/// <summary>
		/// Handles the Click event of the cmdNewVisitingTeam control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void cmdNewVisitingTeam_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmTeam frm = new frmTeam();
				if (frm.ShowDialog() == DialogResult.OK)
				{
					mVisitingTeam = frm.NewTeam;
					lblVisitingTeam.Text = mVisitingTeam.Name;
				}
			}
			catch (Exception me)
			{
				clsApp.MsgOKOnly (me.Message);
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Handles the GotFocus event of the Textbox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void Textbox_GotFocus(object sender, System.EventArgs e)
		{
			// Each handler makes a new InputPanel and sets Enabled, which shows or hides the
			// shared soft keyboard while a text box has focus.
			InputPanel o;
			o = new Microsoft.WindowsCE.Forms.InputPanel();
			o.Enabled = true;
		}

		/// <summary>
		/// Handles the LostFocus event of the Textbox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void Textbox_LostFocus(object sender, System.EventArgs e)
		{
			InputPanel o;
			o = new Microsoft.WindowsCE.Forms.InputPanel();
			o.Enabled = false;
		}

		/// <summary>
		/// Handles the GotFocus event of the txtOverTimePeriodLength control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtOverTimePeriodLength_GotFocus(object sender, System.EventArgs e)
		{
			InputPanel o;
			o = new Microsoft.WindowsCE.Forms.InputPanel();
			o.Enabled = true;
		}

		/// <summary>
		/// Handles the LostFocus event of the txtOverTimePeriodLength control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtOverTimePeriodLength_LostFocus(object sender, System.EventArgs e)
		{
			InputPanel o;
			o = new Microsoft.WindowsCE.Forms.InputPanel();
			o.Enabled = false;
		}

		#endregion
	}
}
