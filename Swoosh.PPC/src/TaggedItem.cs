/*
 * A list view item that also carries a caller-supplied object.
 */
using System.Windows.Forms;

namespace Swoosh.PPC
{
  public class TaggedItem : ListViewItem
  {
    public object Tag;

    public TaggedItem(string text, object tag)
      : base(text)
    {
      Tag = tag;
    }
  }
}
