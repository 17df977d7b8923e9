/*
 * Shows each setup dialog modally and fills it from its Shown handler, because ShowDialog blocks
 * until the form closes. Ok is expected to give DialogResult.OK and leave the combo box and both
 * text boxes holding the typed values, and Cancel to give DialogResult.Cancel.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CXACommonCodeLib.Tests
{
	public class DialogTests
	{
		/// <summary>Shows the dialog; once it is up, picks LAN, types a host and a bus, and clicks sButton.</summary>
		static DialogResult Fill(Form oDialog, ComboBox oCom, TextBox oName, TextBox oBus, string sButton)
		{
			// The handler runs once the form is first displayed. The test relies on the clicked
			// button ending ShowDialog; if no button's Text equals sButton, First throws inside
			// the handler.
			oDialog.Shown += (s, e) =>
			{
				oCom.SelectedItem = "LAN";
				oName.Text = "sa-host-7";
				oBus.Text = "lan0";
				oDialog.Controls.OfType<Button>().First(b => b.Text == sButton).PerformClick();
			};
			return oDialog.ShowDialog();
		}

		[Fact]
		public void EachSetupDialogReturnsOkWithWhatWasTypedOrCancel()
		{
			AnySetup oAny = new AnySetup();
			Assert.Equal(DialogResult.OK, Fill(oAny, oAny.comboBoxAny, oAny.textBoxNameAny, oAny.textBoxIOBussAny, "Ok"));
			Assert.Equal(new[] { "LAN", "sa-host-7", "lan0" }, new[] { oAny.comboBoxAny.Text, oAny.textBoxNameAny.Text, oAny.textBoxIOBussAny.Text });

			DUTConnSetup oDut = new DUTConnSetup();
			Assert.Equal(DialogResult.OK, Fill(oDut, oDut.comboBoxDUT, oDut.textBoxNameDUT, oDut.textBoxIOBussDUT, "Ok"));
			Assert.Equal(new[] { "LAN", "sa-host-7", "lan0" }, new[] { oDut.comboBoxDUT.Text, oDut.textBoxNameDUT.Text, oDut.textBoxIOBussDUT.Text });

			SourceSetup oSource = new SourceSetup();
			Assert.Equal(DialogResult.OK, Fill(oSource, oSource.comboBoxSource, oSource.textBoxNameSource, oSource.textBoxIOBussSource, "Ok"));
			Assert.Equal(new[] { "LAN", "sa-host-7", "lan0" }, new[] { oSource.comboBoxSource.Text, oSource.textBoxNameSource.Text, oSource.textBoxIOBussSource.Text });

			SourceSetup oCancelled = new SourceSetup();
			Assert.Equal(DialogResult.Cancel, Fill(oCancelled, oCancelled.comboBoxSource, oCancelled.textBoxNameSource, oCancelled.textBoxIOBussSource, "Cancel"));
		}
	}
}
