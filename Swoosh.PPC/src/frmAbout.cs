using System;
using System.Drawing;
using System.Windows.Forms;
using Swoosh;
using System.Reflection;
using Swoosh.PPC;

namespace Swoosh.PPC
{
  /// <summary>
  /// Summary description for frmAbout.
  /// </summary>
  public class frmAbout : System.Windows.Forms.Form
  {
    #region Private Member Variables

    private System.Windows.Forms.MainMenu mnuAbout;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.PictureBox picLogo;
    private System.Windows.Forms.Label lblURL;
    private System.Windows.Forms.Label lblCopyright;

    #endregion

    #region Constructor and Dispose

    public frmAbout()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The form holds no resources of its own, so only the base disposal runs.
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAbout));
      this.picLogo = new System.Windows.Forms.PictureBox();
      this.mnuAbout = new System.Windows.Forms.MainMenu();
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.lblURL = new System.Windows.Forms.Label();
      // 
      // picLogo
      // 
      this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
      this.picLogo.Location = new System.Drawing.Point(23, 128);
      this.picLogo.Size = new System.Drawing.Size(200, 100);
      // 
      // lblVersion
      // 
      this.lblVersion.Location = new System.Drawing.Point(1, 3);
      this.lblVersion.Size = new System.Drawing.Size(237, 22);
      this.lblVersion.Text = "Version";
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lblCopyright
      // 
      this.lblCopyright.Location = new System.Drawing.Point(2, 29);
      this.lblCopyright.Size = new System.Drawing.Size(240, 44);
      this.lblCopyright.Text = "Copyright";
      this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lblURL
      // 
      this.lblURL.Location = new System.Drawing.Point(8, 88);
      this.lblURL.Size = new System.Drawing.Size(232, 20);
      this.lblURL.Text = "http://www.delmarit.com/swoosh/";
      this.lblURL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // frmAbout
      // 
      this.Controls.Add(this.lblURL);
      this.Controls.Add(this.lblCopyright);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.picLogo);
      this.Menu = this.mnuAbout;
      this.MinimizeBox = false;
      this.Load += new System.EventHandler(this.frmAbout_Load);
    }

    #endregion

    #region Control Event Handlers

    private void frmAbout_Load(object sender, System.EventArgs e)
    {
      this.Text = clsApp.AppTitle;
      this.lblCopyright.Text = clsApp.Copyright;
      this.lblVersion.Text = "Version " +
        Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." +
        Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." +
        Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() + "." +
        Assembly.GetExecutingAssembly().GetName().Version.Revision.ToString();
    }
    #endregion
  }
}
