/*
 * Edits a team's name, nickname, home and visitor colors and player roster, then saves the team to
 * a file. The parameterless constructor paints a strip of color swatches into a hidden picture
 * box, and the file constructor chains to it before loading an existing team into the controls.
 * The two "..." buttons show the strip and set mSelectingHomeColor, which tells the MouseUp
 * handler which label's BackColor to change; Save later copies those label colors into the team.
 * Player editing centres on mSelectedPlayer, and list rows are matched to roster entries by index
 * because the list is always rebuilt from the roster in order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Swoosh;

namespace Swoosh.PPC
{
	public class frmTeam : System.Windows.Forms.Form
	{
		/// <summary>
		/// True means the next swatch click sets the home color and false means the visitor color;
		/// only the two choose-color buttons set it.
		/// </summary>
		private bool mSelectingHomeColor;
		/// <summary>
		/// Swatch i is drawn at x = i * rectWidth, and the MouseUp handler reverses that division,
		/// so this order fixes which color each region of the strip gives.
		/// </summary>
		private Color[] mPenColors = {Color.Red, Color.White, Color.Orange, Color.Green, 
										 Color.Yellow, Color.Blue, Color.Purple, Color.Gray};
		private Team mTeam;
		/// <summary>
		/// The player the text boxes edit: either an entry already in the roster, picked from the
		/// list, or a new Player not yet added.
		/// </summary>
		private Player mSelectedPlayer;
		/// <summary>
		/// An empty string means the team has no file yet, so Save must ask for one.
		/// </summary>
		private string mFileName;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuCancel;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblNickname;
		private System.Windows.Forms.TextBox txtNickname;
		private System.Windows.Forms.ListView lvwPlayers;
		private System.Windows.Forms.ColumnHeader chJerseyNumber;
		private System.Windows.Forms.ColumnHeader chFirstName;
		private System.Windows.Forms.ColumnHeader chLastName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.TextBox txtJerseyNumber;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.Label lblJerseyNumber;
		private System.Windows.Forms.Button cmdNewPlayer;
		private System.Windows.Forms.PictureBox picChooseColor;
		private System.Windows.Forms.Label lblHomeColor;
		private System.Windows.Forms.Label lblVisitorColor;
		private System.Windows.Forms.Button cmdChooseHomeColor;
		private System.Windows.Forms.Button cmdChooseVisitorColor;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Button cmdSavePlayer;

		/// <summary>
		/// Returns the same Team the form edits; name, nickname and colors are copied into it only
		/// when Save passes validation.
		/// </summary>
		public Team NewTeam
		{
			get {return mTeam;}
		}

		public frmTeam()
		{
			InitializeComponent();
			this.Text = clsApp.AppTitle;
			mSelectedPlayer = new Player();
			mTeam = new Team();
			mFileName = "";

			// Let's set up our picChooseColor
			// Draw a rectangle of each choice
			Rectangle r;
			Bitmap b = new Bitmap(this.picChooseColor.Width, this.picChooseColor.Height);
			Graphics g = Graphics.FromImage(b);
			int numColors = this.mPenColors.Length;
			// With the designer width of 224 and 8 colors, each swatch is 28 pixels wide.
			int rectWidth = b.Width / numColors;
			int rectHeight = this.picChooseColor.Height;
			// Stops one short so that the last swatch can take up any pixels lost to the integer
			// division.
			for (int i = 0; i < numColors - 1; i++) 
			{
				r = new Rectangle(i * rectWidth, 0, rectWidth, rectHeight);
				SolidBrush brush = new SolidBrush(this.mPenColors[i]);
				g.FillRectangle(brush, r);
				brush.Dispose();
			}
			// Since the picture control might not be evenly divisible 
			// by the number of colors (it rounds down in the key, 
			// we need to do the last one by hand to get this 
			// prescient control over our list of pen colors
			r = new Rectangle((numColors - 1) * rectWidth, 0, 
				b.Width - ((numColors - 1) * rectWidth), rectHeight);
			SolidBrush lastBrush = new SolidBrush(this.mPenColors[numColors - 1]);
			g.FillRectangle(lastBrush, r);
			lastBrush.Dispose();
			g.Dispose();
			this.picChooseColor.Image = b;
			// Subscribed here rather than in InitializeComponent; the handler maps click positions
			// back to swatches.
			this.picChooseColor.MouseUp += 
				new MouseEventHandler(this.picChooseColor_MouseUp);
		}

		/// <summary>
		/// Chains to this() so the controls and swatch image exist before the loaded team is shown
		/// in them.
		/// </summary>
		public frmTeam(string FileName) : this()
		{
			this.mFileName = FileName;
			this.mTeam.Open(this.mFileName);
			// Sorts the roster in place; the list below is built from it, so row indices still
			// match roster indices.
			this.mTeam.PlayerRoster.Sort();
			this.RefreshListView();
			this.txtName.Text = this.mTeam.Name;
			this.txtNickname.Text = this.mTeam.Nickname;
			this.lblHomeColor.BackColor = this.mTeam.HomeColor;
			this.lblVisitorColor.BackColor = this.mTeam.VisitorColor;
		}

		protected override void Dispose( bool disposing ) 
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuCancel = new System.Windows.Forms.MenuItem();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblNickname = new System.Windows.Forms.Label();
			this.txtNickname = new System.Windows.Forms.TextBox();
			this.lvwPlayers = new System.Windows.Forms.ListView();
			this.chJerseyNumber = new System.Windows.Forms.ColumnHeader();
			this.chFirstName = new System.Windows.Forms.ColumnHeader();
			this.chLastName = new System.Windows.Forms.ColumnHeader();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.txtJerseyNumber = new System.Windows.Forms.TextBox();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblJerseyNumber = new System.Windows.Forms.Label();
			this.cmdNewPlayer = new System.Windows.Forms.Button();
			this.cmdSavePlayer = new System.Windows.Forms.Button();
			this.picChooseColor = new System.Windows.Forms.PictureBox();
			this.lblHomeColor = new System.Windows.Forms.Label();
			this.cmdChooseHomeColor = new System.Windows.Forms.Button();
			this.lblVisitorColor = new System.Windows.Forms.Label();
			this.cmdChooseVisitorColor = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.Add(this.mnuSave);
			this.mnuMain.MenuItems.Add(this.mnuCancel);
			//
			// mnuSave
			//
			this.mnuSave.Text = "Save";
			this.mnuSave.Click +=
				new System.EventHandler(this.mnuSave_Click);
			//
			// mnuCancel
			//
			this.mnuCancel.Text = "Cancel";
			this.mnuCancel.Click +=
				new System.EventHandler(this.mnuCancel_Click);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(88, 8);
			this.txtName.Size = new System.Drawing.Size(144, 22);
			this.txtName.Text = "";
			this.txtName.LostFocus +=
				new System.EventHandler(this.Textbox_LostFocus);
			this.txtName.GotFocus +=
				new System.EventHandler(this.Textbox_GotFocus);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Size = new System.Drawing.Size(80, 20);
			this.lblName.Text = "Team Name";
			// 
			// lblNickname
			// 
			this.lblNickname.Location = new System.Drawing.Point(8, 32);
			this.lblNickname.Size = new System.Drawing.Size(48, 20);
			this.lblNickname.Text = "Mascot";
			// 
			// txtNickname
			// 
			this.txtNickname.Location = new System.Drawing.Point(88, 32);
			this.txtNickname.Size = new System.Drawing.Size(144, 22);
			this.txtNickname.Text = "";
			this.txtNickname.LostFocus +=
				new System.EventHandler(this.Textbox_LostFocus);
			this.txtNickname.GotFocus +=
				new System.EventHandler(this.Textbox_GotFocus);
			// 
			// lvwPlayers
			// 
			this.lvwPlayers.Columns.Add(this.chJerseyNumber);
			this.lvwPlayers.Columns.Add(this.chFirstName);
			this.lvwPlayers.Columns.Add(this.chLastName);
			this.lvwPlayers.FullRowSelect = true;
			this.lvwPlayers.Location = new System.Drawing.Point(0, 160);
			this.lvwPlayers.Size = new System.Drawing.Size(240, 104);
			this.lvwPlayers.View = System.Windows.Forms.View.Details;
			this.lvwPlayers.SelectedIndexChanged +=
				new System.EventHandler(this.lvwPlayers_SelectedIndexChanged);
			// 
			// chJerseyNumber
			// 
			this.chJerseyNumber.Text = "#";
			this.chJerseyNumber.Width = 21;
			// 
			// chFirstName
			// 
			this.chFirstName.Text = "First";
			this.chFirstName.Width = 82;
			// 
			// chLastName
			// 
			this.chLastName.Text = "Last";
			this.chLastName.Width = 130;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(80, 80);
			this.txtFirstName.Size = new System.Drawing.Size(88, 22);
			this.txtFirstName.Text = "";
			this.txtFirstName.LostFocus +=
				new System.EventHandler(this.Textbox_LostFocus);
			this.txtFirstName.GotFocus +=
				new System.EventHandler(this.Textbox_GotFocus);
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(80, 104);
			this.txtLastName.Size = new System.Drawing.Size(88, 22);
			this.txtLastName.Text = "";
			this.txtLastName.LostFocus +=
				new System.EventHandler(this.Textbox_LostFocus);
			this.txtLastName.GotFocus +=
				new System.EventHandler(this.Textbox_GotFocus);
			// 
			// txtJerseyNumber
			// 
			this.txtJerseyNumber.Location = new System.Drawing.Point(80, 128);
			this.txtJerseyNumber.MaxLength = 2;
			this.txtJerseyNumber.Size = new System.Drawing.Size(32, 22);
			this.txtJerseyNumber.Text = "";
			this.txtJerseyNumber.LostFocus +=
				new System.EventHandler(this.Textbox_LostFocus);
			this.txtJerseyNumber.GotFocus +=
				new System.EventHandler(this.Textbox_GotFocus);
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(8, 80);
			this.lblFirstName.Size = new System.Drawing.Size(40, 20);
			this.lblFirstName.Text = "First";
			// 
			// lblLastName
			// 
			this.lblLastName.Location = new System.Drawing.Point(8, 104);
			this.lblLastName.Size = new System.Drawing.Size(40, 20);
			this.lblLastName.Text = "Last";
			// 
			// lblJerseyNumber
			// 
			this.lblJerseyNumber.Location = new System.Drawing.Point(8, 128);
			this.lblJerseyNumber.Size = new System.Drawing.Size(64, 20);
			this.lblJerseyNumber.Text = "Jersey #";
			// 
			// cmdNewPlayer
			// 
			this.cmdNewPlayer.Location = new System.Drawing.Point(176, 104);
			this.cmdNewPlayer.Size = new System.Drawing.Size(64, 20);
			this.cmdNewPlayer.Text = "New";
			this.cmdNewPlayer.Click +=
				new System.EventHandler(this.cmdNewPlayer_Click);
			// 
			// cmdSavePlayer
			// 
			this.cmdSavePlayer.Location = new System.Drawing.Point(176, 80);
			this.cmdSavePlayer.Size = new System.Drawing.Size(64, 20);
			this.cmdSavePlayer.Text = "Add";
			this.cmdSavePlayer.Click +=
				new System.EventHandler(this.cmdSavePlayer_Click);
			// 
			// picChooseColor
			// 
			this.picChooseColor.Location = new System.Drawing.Point(8, 56);
			this.picChooseColor.Size = new System.Drawing.Size(224, 22);
			this.picChooseColor.Visible = false;
			// 
			// lblHomeColor
			// 
			this.lblHomeColor.Location = new System.Drawing.Point(8, 56);
			this.lblHomeColor.Size = new System.Drawing.Size(72, 20);
			this.lblHomeColor.Text = "Home Color";
			// 
			// cmdChooseHomeColor
			// 
			this.cmdChooseHomeColor.Location = new System.Drawing.Point(80, 56);
			this.cmdChooseHomeColor.Size = new System.Drawing.Size(32, 20);
			this.cmdChooseHomeColor.Text = "...";
			this.cmdChooseHomeColor.Click +=
				new System.EventHandler(this.cmdChooseColor_Click);
			// 
			// lblVisitorColor
			// 
			this.lblVisitorColor.Location = new System.Drawing.Point(120, 56);
			this.lblVisitorColor.Size = new System.Drawing.Size(80, 20);
			this.lblVisitorColor.Text = "Visiting Color";
			// 
			// cmdChooseVisitorColor
			// 
			this.cmdChooseVisitorColor.Location = new System.Drawing.Point(200, 56);
			this.cmdChooseVisitorColor.Size = new System.Drawing.Size(32, 20);
			this.cmdChooseVisitorColor.Text = "...";
			this.cmdChooseVisitorColor.Click +=
				new System.EventHandler(this.cmdChooseVisitorColor_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.cmdRemove.Location = new System.Drawing.Point(176, 128);
			this.cmdRemove.Size = new System.Drawing.Size(64, 20);
			this.cmdRemove.Text = "Remove";
			this.cmdRemove.Click +=
				new System.EventHandler(this.cmdRemove_Click);
			// 
			// frmTeam
			// 
			this.ControlBox = false;
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdChooseVisitorColor);
			this.Controls.Add(this.lblVisitorColor);
			this.Controls.Add(this.cmdChooseHomeColor);
			this.Controls.Add(this.lblHomeColor);
			this.Controls.Add(this.cmdSavePlayer);
			this.Controls.Add(this.cmdNewPlayer);
			this.Controls.Add(this.lblJerseyNumber);
			this.Controls.Add(this.lblLastName);
			this.Controls.Add(this.lblFirstName);
			this.Controls.Add(this.txtJerseyNumber);
			this.Controls.Add(this.txtLastName);
			this.Controls.Add(this.txtFirstName);
			this.Controls.Add(this.lvwPlayers);
			this.Controls.Add(this.txtNickname);
			this.Controls.Add(this.lblNickname);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.picChooseColor);
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Menu = this.mnuMain;

		}
		#endregion

		private void mnuCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form without touching the team.
			this.DialogResult = DialogResult.Cancel;
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// We need to validate some fields first
				if (this.txtName.Text == "")
				{
					clsApp.MsgOKOnly("Enter the team name.");
					this.txtName.Focus();
					return;
				}

				if (this.txtNickname.Text == "")
				{
					clsApp.MsgOKOnly("Enter the team nickname.");
					this.txtNickname.Focus();
					return;
				}

				this.mTeam.Name = this.txtName.Text;
				this.mTeam.Nickname = this.txtNickname.Text;
				this.mTeam.HomeColor = this.lblHomeColor.BackColor;
				this.mTeam.VisitorColor = this.lblVisitorColor.BackColor;
				// When no file is known, asks for one and suggests the team name followed by the
				// nickname.
				if (this.mFileName.Length <= 0)
				{
					SaveFileDialog s = new SaveFileDialog();
					s.Filter = clsApp.TeamFilter;
					s.FileName = this.mTeam.Name + this.mTeam.Nickname;
					if (s.ShowDialog() == DialogResult.OK)
					{
						this.mFileName = s.FileName;
					}
				}
				// If the save dialog was cancelled, mFileName is still empty, so nothing is saved
				// and the form stays open.
				if (this.mFileName.Length > 0)
				{
					this.mTeam.Save(this.mFileName);
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}

		private void cmdNewPlayer_Click(object sender, System.EventArgs e)
		{
			// A fresh Player is not in the roster, so the next Add appends it instead of changing
			// an existing entry.
			this.mSelectedPlayer = new Player();
			this.UpdatePlayerTextboxes();
			this.txtFirstName.Focus();
		}

		private void UpdatePlayerTextboxes()
		{
			this.txtFirstName.Text = this.mSelectedPlayer.FirstName;
			this.txtLastName.Text = this.mSelectedPlayer.LastName;
			this.txtJerseyNumber.Text = this.mSelectedPlayer.JerseyNumber;
		}

		private void lvwPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Takes the first selected row and uses its index to fetch the matching roster entry,
			// which relies on RefreshListView keeping both in the same order.
			foreach (ListViewItem selectedItem in this.lvwPlayers.Items)
			{
				if (selectedItem.Selected)
				{
					this.mSelectedPlayer = (Player)this.mTeam.PlayerRoster[selectedItem.Index];
					this.UpdatePlayerTextboxes();
					break;
				}
			}
		}

		private void RefreshListView()
		{
			this.lvwPlayers.Items.Clear();
			ListViewItem item;
			foreach (Player p in this.mTeam.PlayerRoster)
			{
				// The jersey number goes in the first column and the names become subitems,
				// matching the designer's column order.
				item = new ListViewItem(p.JerseyNumber);
				item.SubItems.Add(p.FirstName);
				item.SubItems.Add(p.LastName);
				this.lvwPlayers.Items.Add(item);
			}
		}

		private void cmdSavePlayer_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Last name and jersey number are required, but first name may be empty.
				if (txtLastName.Text.Length < 1) 
				{
					clsApp.MsgOKOnly("Enter the player's last name.");
					this.txtLastName.Focus();
					return;
				}

				if (txtJerseyNumber.Text.Length < 1) 
				{
					clsApp.MsgOKOnly("Enter the player's jersey number.");
					this.txtJerseyNumber.Focus();
					return;
				}

				// Make sure the jersey number is valid
				try
				{
					// Parsed only as a check; the original text is what gets stored.
					int.Parse(this.txtJerseyNumber.Text);
				}
				catch
				{
					clsApp.MsgOKOnly("Jersey number must be a valid number.");
					this.txtJerseyNumber.Focus();
					return;
				}

				mSelectedPlayer.FirstName = txtFirstName.Text;
				mSelectedPlayer.LastName = txtLastName.Text;
				mSelectedPlayer.JerseyNumber = txtJerseyNumber.Text;
				// A player picked from the list is already in the roster, so it is updated in
				// place instead of being added twice. New players go to the end because the roster
				// is not sorted again here.
				if (!this.mTeam.PlayerRoster.Contains(mSelectedPlayer))
				{
					this.mTeam.PlayerRoster.Add(mSelectedPlayer);
				}
				// Resets to an empty player so the next Add does not overwrite the one just saved.
				mSelectedPlayer = new Player();
				UpdatePlayerTextboxes();
				RefreshListView();
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}		
		}

		private void Textbox_GotFocus(object sender, System.EventArgs e)
		{
			// PPC2k3 only for now - need Microsoft.WindowsCE.Forms.dll
			Microsoft.WindowsCE.Forms.InputPanel i = new Microsoft.WindowsCE.Forms.InputPanel();
			i.Enabled = true;
		}

		private void Textbox_LostFocus(object sender, System.EventArgs e)
		{
			// PPC2k3 only for now - need Microsoft.WindowsCE.Forms.dll
			Microsoft.WindowsCE.Forms.InputPanel i = new Microsoft.WindowsCE.Forms.InputPanel();
			// Hides the soft keyboard when a text box loses focus.
			i.Enabled = false;
		}

		private void picChooseColor_MouseUp(object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			int numColors = this.mPenColors.Length;
			int rectWidth = this.picChooseColor.Width / numColors;
			// For example, e.X = 100 with 28-pixel swatches gives index 3, which is Green.
			int clickIndex = e.X / rectWidth;
			// The last swatch can be wider than rectWidth; with a width of 230, a click at x = 228
			// gives 8, which is clamped to 7.
			if (clickIndex >= numColors) clickIndex = numColors - 1;
			if (clickIndex < 0) clickIndex = 0;
			if (this.mSelectingHomeColor)
			{
				this.lblHomeColor.BackColor = this.mPenColors[clickIndex];
			}
			else
			{
				this.lblVisitorColor.BackColor = this.mPenColors[clickIndex];
			}
			this.picChooseColor.Visible = false;
			// The strip sits on top of the color labels and buttons, so it must be hidden and sent
			// back to make them usable again.
			this.picChooseColor.SendToBack();
		}

		private void cmdChooseColor_Click(object sender, System.EventArgs e)
		{
			this.mSelectingHomeColor = true;
			this.picChooseColor.Visible = true;
			// Brought to the front because it shares its location with the color labels and
			// buttons.
			this.picChooseColor.BringToFront();
		}

		private void cmdChooseVisitorColor_Click(object sender, System.EventArgs e)
		{
			this.mSelectingHomeColor = false;
			this.picChooseColor.Visible = true;
			this.picChooseColor.BringToFront();
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Requires a visible selection as well, since mSelectedPlayer may be a new player
				// that is not in the roster.
				if (this.mSelectedPlayer != null && this.lvwPlayers.SelectedIndices.Count > 0)
				{
					if (clsApp.MsgYesNo("Are you sure you want to remove " + 
						this.mSelectedPlayer.FirstName + " " + this.mSelectedPlayer.LastName + "?") == 
						DialogResult.Yes)
					{
						this.mTeam.PlayerRoster.Remove(this.mSelectedPlayer);
						this.mSelectedPlayer = new Player();	
						this.UpdatePlayerTextboxes();
						this.RefreshListView();
					}
				}
				else
				{
					clsApp.MsgOKOnly("Select a player.");
				}
			}
			catch (Exception ex)
			{
				clsApp.MsgOKOnly(ex.Message);
			}
		}
	}
}
