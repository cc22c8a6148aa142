/*
 * Checks that the registration form opened for a new install reports 30 trial days and the product
 * name, and that a malformed key is refused with a message while the form stays open.
 */
using System.Windows.Forms;
using Swoosh.PPC;
using Xunit;

namespace Swoosh.Tests
{
	public class RegistrationTests
	{
		[Fact]
		public void NewInstallShowsTrialDaysAndRejectsAMalformedKey()
		{
			Assert.NotNull(UI.Dir); // a new install
			var key = new clsRegKey(clsRegKey.ProductCodes.Swoosh_2004_Pocket_PC);
			key.GetKeyFromRegistry();
			using (var form = new frmEnterRegistrationKey(key))
			{
				Assert.Equal("Your trial period expires in 30 days.", UI.Get<Label>(form, "lblDaysLeft").Text);
				Assert.Equal("Product Name: Swoosh 2004 Pocket PC", UI.Get<Label>(form, "lblProductName").Text);
				UI.Get<TextBox>(form, "txtRegKey1").Text = "ABCDE";
				form.Show();
				UI.Run(() => UI.Click(form, "mnuOK_Click"), UI.Answer(DialogResult.OK));
				Assert.Equal(new[] { "Invalid product registration key." }, UI.Messages);
				// DialogResult None means OK did not close the form.
				Assert.Equal(DialogResult.None, form.DialogResult);
			}
		}
	}
}
