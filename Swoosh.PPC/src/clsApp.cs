/*
 * Shared application constants plus static helpers that format numbers and show message boxes
 * titled with the application name.
 */
using System.Windows.Forms;
using Swoosh;

namespace Swoosh.PPC
{
  internal class clsApp
  {
    public const string AppTitle = "Swoosh!";
    public const string Copyright = "Copyright © 2005\nObvaLin Information Technologies.\nAll rights reserved.";

    public const string TeamFilter = "Team Files (*.team)|*.team";
    public const string GameFilter = "Game Files (*.game)|*.game";

    /// <summary>
    /// Scales a fraction to a percent with at least two digits and no decimals. For example, 0.456
    /// becomes 45.6 and is shown as "46", and 0.05 is shown as "05".
    /// </summary>
    public static string FormatPercent(decimal num)
    {
      return (num * 100).ToString("00");
    }

    /// <summary>
    /// Splits seconds into whole minutes and zero-padded seconds. For example, 125 gives "2:05";
    /// minutes are neither padded nor capped.
    /// </summary>
    public static string FormatClock(int numSeconds)
    {
      int min = numSeconds / 60;
      int sec = numSeconds % 60;
      return min.ToString() + ":" + sec.ToString("00");
    }

    public static void MsgOKOnly(string msg)
    {
      MessageBox.Show(msg, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information,
        MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// The default button is the second one, No, so an accidental confirm declines.
    /// </summary>
    public static DialogResult MsgYesNo(string msg)
    {
      return MessageBox.Show(msg, AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
        MessageBoxDefaultButton.Button2);
    }
  }
}
