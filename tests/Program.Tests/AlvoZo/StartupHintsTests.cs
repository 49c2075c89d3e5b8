/*
 * Opens the startup hint dialog with HTML content, reads the text its visible label shows, and
 * closes the dialog through its OK button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlvoZo.UI.Forms;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>The hint the viewer shows at its start when it runs unlicensed (StartupHintsForm).</summary>
    [Collection("WinForms")]
    public class StartupHintsTests
    {
        [Fact]
        public void HintsStandAsTextWhereTheBrowserLoadsNoPageAndOkClosesTheHint()
        {
            using (var form = new StartupHintsForm("<div class=\"info\"><b>Not licensed.</b></div><p>Look &amp; measure.</p>", "Unlicensed", "Usage", 0, false, null))
            {
                string strShown = null;
                // The text is read in Shown because ShowDialog blocks until the dialog closes.
                // Clicking OK from here is what lets ShowDialog return.
                form.Shown += (s, e) =>
                {
                    strShown = form.Controls.Find("tableLayoutPanel2", true).Single().Controls.OfType<Label>().Single(l => l.Visible).Text;
                    ((Button)form.Controls.Find("_btnOk", true).Single()).PerformClick();
                };

                form.ShowDialog();

                // Tags are dropped, &amp; becomes &, and each block element ends its own line.
                Assert.Equal("Not licensed." + Environment.NewLine + "Look & measure." + Environment.NewLine, strShown);
            }
        }
    }
}
