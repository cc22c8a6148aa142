// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the device's soft keyboard. There is no
// soft keyboard here, so Enabled only holds the value it is given.
namespace Microsoft.WindowsCE.Forms
{
  public class InputPanel
  {
    public bool Enabled { get; set; }
  }
}
