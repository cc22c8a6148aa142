/*
 * A registration dialog that either shows an already valid key or collects a new one during a
 * 30-day trial. The constructor fills the four five-character boxes when the passed key is valid.
 * Otherwise it computes the remaining trial days from the stored install date and disables Try
 * once none remain. OK validates the typed key for the same product, saves it, and reloads the
 * passed-in key from the registry; Try and Exit just return OK or Cancel. Each box shows the input
 * panel on focus and hides it on losing focus.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Swoosh;

namespace Swoosh.PPC
{
  internal class frmEnterRegistrationKey : System.Windows.Forms.Form
  {
    #region Private Member Variables

    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblDaysLeft;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblProductName;
    private System.Windows.Forms.TextBox txtRegKey4;
    private System.Windows.Forms.TextBox txtRegKey3;
    private System.Windows.Forms.TextBox txtRegKey2;
    private System.Windows.Forms.TextBox txtRegKey1;
    private InputPanel sip;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem mnuOK;
    private System.Windows.Forms.MenuItem mnuTry;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.MenuItem mnuExit;

    #endregion

    #region InitializeComponent

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEnterRegistrationKey));
      this.label2 = new System.Windows.Forms.Label();
      this.lblDaysLeft = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lblProductName = new System.Windows.Forms.Label();
      this.txtRegKey4 = new System.Windows.Forms.TextBox();
      this.txtRegKey3 = new System.Windows.Forms.TextBox();
      this.txtRegKey2 = new System.Windows.Forms.TextBox();
      this.txtRegKey1 = new System.Windows.Forms.TextBox();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.mnuOK = new System.Windows.Forms.MenuItem();
      this.mnuTry = new System.Windows.Forms.MenuItem();
      this.mnuExit = new System.Windows.Forms.MenuItem();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.label2.Location = new System.Drawing.Point(8, 8);
      this.label2.Size = new System.Drawing.Size(224, 72);
      this.label2.Text = "This is a fully functional version for evaluation use only.  The registered versi" +
        "on does not display this notice.  You can purchase the registered version at: ww" +
        "w.delmarit.com/swoosh";
      // 
      // lblDaysLeft
      // 
      this.lblDaysLeft.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
      this.lblDaysLeft.ForeColor = System.Drawing.Color.Blue;
      this.lblDaysLeft.Location = new System.Drawing.Point(8, 168);
      this.lblDaysLeft.Size = new System.Drawing.Size(224, 16);
      this.lblDaysLeft.Text = "Your trial period expires in @ days.";
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.label1.Location = new System.Drawing.Point(8, 80);
      this.label1.Size = new System.Drawing.Size(224, 48);
      this.label1.Text = "Enter your 20 digit product registration key below, or select Try to continue wi" +
        "th the evaluation.";
      // 
      // lblProductName
      // 
      this.lblProductName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.lblProductName.Location = new System.Drawing.Point(8, 128);
      this.lblProductName.Size = new System.Drawing.Size(224, 16);
      this.lblProductName.Text = "Product:";
      // 
      // txtRegKey4
      // 
      this.txtRegKey4.Location = new System.Drawing.Point(176, 144);
      this.txtRegKey4.MaxLength = 5;
      this.txtRegKey4.Size = new System.Drawing.Size(48, 22);
      this.txtRegKey4.Text = "";
      this.txtRegKey4.LostFocus += new System.EventHandler(this.textBox_LostFocus);
      this.txtRegKey4.GotFocus += new System.EventHandler(this.txtRegKey4_GotFocus);
      // 
      // txtRegKey3
      // 
      this.txtRegKey3.Location = new System.Drawing.Point(120, 144);
      this.txtRegKey3.MaxLength = 5;
      this.txtRegKey3.Size = new System.Drawing.Size(48, 22);
      this.txtRegKey3.Text = "";
      this.txtRegKey3.LostFocus += new System.EventHandler(this.textBox_LostFocus);
      this.txtRegKey3.GotFocus += new System.EventHandler(this.txtRegKey3_GotFocus);
      // 
      // txtRegKey2
      // 
      this.txtRegKey2.Location = new System.Drawing.Point(64, 144);
      this.txtRegKey2.MaxLength = 5;
      this.txtRegKey2.Size = new System.Drawing.Size(48, 22);
      this.txtRegKey2.Text = "";
      this.txtRegKey2.LostFocus += new System.EventHandler(this.textBox_LostFocus);
      this.txtRegKey2.GotFocus += new System.EventHandler(this.txtRegKey2_GotFocus);
      // 
      // txtRegKey1
      // 
      this.txtRegKey1.Location = new System.Drawing.Point(8, 144);
      this.txtRegKey1.MaxLength = 5;
      this.txtRegKey1.Size = new System.Drawing.Size(48, 22);
      this.txtRegKey1.Text = "";
      this.txtRegKey1.LostFocus += new System.EventHandler(this.textBox_LostFocus);
      this.txtRegKey1.GotFocus += new System.EventHandler(this.txtRegKey1_GotFocus);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.mnuOK);
      this.mainMenu1.MenuItems.Add(this.mnuTry);
      this.mainMenu1.MenuItems.Add(this.mnuExit);
      // 
      // mnuOK
      // 
      this.mnuOK.Text = "OK";
      this.mnuOK.Click += new System.EventHandler(this.mnuOK_Click);
      // 
      // mnuTry
      // 
      this.mnuTry.Text = "Try";
      this.mnuTry.Click += new System.EventHandler(this.mnuTry_Click);
      // 
      // mnuExit
      // 
      this.mnuExit.Text = "Exit";
      this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(40, 192);
      this.pictureBox1.Size = new System.Drawing.Size(160, 72);
      // 
      // frmEnterRegistrationKey
      // 
      this.ControlBox = false;
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.lblProductName);
      this.Controls.Add(this.txtRegKey4);
      this.Controls.Add(this.txtRegKey3);
      this.Controls.Add(this.txtRegKey2);
      this.Controls.Add(this.txtRegKey1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lblDaysLeft);
      this.Controls.Add(this.label2);
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.MaximizeBox = false;
      this.Menu = this.mainMenu1;
      this.MinimizeBox = false;
      this.Text = "Registration";

    }

    #endregion

    /// <summary>
    /// The caller's key object. mnuOK_Click reloads it from the registry, so after a successful OK
    /// it holds the newly saved key.
    /// </summary>
    private clsRegKey mRegKey = null;

    internal frmEnterRegistrationKey(clsRegKey key)
    {
      InitializeComponent();
      mRegKey = key;
      lblProductName.Text = "Product Name: " + key.ProductName;
      if (key.IsValid)
      {
        lblDaysLeft.Visible = false;
        txtRegKey1.Text = key.Part1;
        txtRegKey2.Text = key.Part2;
        txtRegKey3.Text = key.Part3;
        txtRegKey4.Text = key.Part4;
        label2.Text = "This is a registered version of Swoosh.";
        label1.Text = "Below is your 20 digit product registration key.";
      }
      else
      {
        // For example, an install 12 days ago leaves 18 days. At 30 or more days the result is
        // below 1, so Try is disabled and only a valid key or Exit remain.
        long daysLeft = 30 - mRegKey.DaysSinceInstalled;
        if (daysLeft < 1)
        {
          mnuTry.Enabled = false;
          lblDaysLeft.ForeColor = Color.Red;
          lblDaysLeft.Text = "Trial period has expired.";
        }
        else
        {
          lblDaysLeft.ForeColor = Color.Blue;
          lblDaysLeft.Text = lblDaysLeft.Text.Replace("@", daysLeft.ToString());
          // Switches to singular wording when exactly one day is left.
          if (daysLeft == 1)
            lblDaysLeft.Text = lblDaysLeft.Text.Replace("days.", "day.");
        }
      }
    }

    private void mnuOK_Click(object sender, EventArgs e)
    {
      // The new key reuses the current product code, so a key issued for another product fails
      // IsValid.
      clsRegKey newKey = new clsRegKey(mRegKey.ProductCode, txtRegKey1.Text, txtRegKey2.Text, txtRegKey3.Text,
        txtRegKey4.Text);
      if (!newKey.IsValid)
      {
        MessageBox.Show("Invalid product registration key.", this.Text, MessageBoxButtons.OK,
          MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        txtRegKey1.Focus();
        return;
      }
      // Save to registry
      newKey.SaveKeyToRegistry();
      // Read back from registry
      mRegKey.GetKeyFromRegistry();
      // This is the same result Try returns, so only the reloaded key's validity tells a
      // registration apart from continuing the trial.
      this.DialogResult = DialogResult.OK;
    }

    private void mnuTry_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK; // Continue with trial.
    }

    private void mnuExit_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel; // Exit program.
    }

    #region Data Entry Field Event Handlers

    /// <summary>
    /// Selecting all lets typing replace the whole part at once.
    /// </summary>
    private void txtRegKey1_GotFocus(object sender, EventArgs e)
    {
      txtRegKey1.SelectAll();
      sipShow();
    }

    private void txtRegKey2_GotFocus(object sender, EventArgs e)
    {
      txtRegKey2.SelectAll();
      sipShow();
    }

    private void txtRegKey3_GotFocus(object sender, EventArgs e)
    {
      txtRegKey3.SelectAll();
      sipShow();
    }

    private void txtRegKey4_GotFocus(object sender, EventArgs e)
    {
      txtRegKey4.SelectAll();
      sipShow();
    }

    /// <summary>
    /// Hides the panel whenever any box loses focus. Moving to another box shows it again through
    /// that box's GotFocus handler.
    /// </summary>
    private void textBox_LostFocus(object sender, EventArgs e)
    {
      sipHide();
    }

    #endregion

    #region SIP Code

    /// <summary>
    /// Calls the Windows CE SipShowIM function to toggle the on-screen input panel.
    /// </summary>
    [DllImport("coredll.dll", EntryPoint = "SipShowIM")]
    static extern int SipShowIM(int i);

    private void sipShow()
    {
      SipShowIM(1);  // 0 = hide, 1 = show
    }

    private void sipHide()
    {
      SipShowIM(0);  // 0 = hide, 1 = show
    }

    #endregion
  }
}
