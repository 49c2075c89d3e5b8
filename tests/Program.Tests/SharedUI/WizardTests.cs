/*
 * Steps a Wizard of four pages through Next and Back in code. CloseFromNext handlers redirect a
 * step and a CloseFromBack handler cancels one. A timer then presses Next on the finish page
 * inside ShowDialog, which must return OK.
 */
using System.Windows.Forms;
using Shared.UI.Wizard;
using Xunit;

namespace Program.Tests.SharedUI
{
    [Collection("WinForms")]
    public class WizardTests
    {
        [Fact]
        public void WizardStepsThroughItsPagesAndAHandlerCanStopOrRedirectAStep()
        {
            var wizard = new Wizard();
            WizardPage pageFile = new WizardPage(), pageRegion = new WizardPage(), pageShape = new WizardPage(), pageFinish = new WizardPage { IsFinishPage = true };
            wizard.Pages.AddRange(new[] { pageFile, pageRegion, pageShape, pageFinish });
            bool bFileChosen = false, bWholeView = true;
            // As the export wizards do: no file keeps the user on the file page; the whole view skips the shape page.
            PageEventHandler onNext = (s, e) =>
            {
                // e.Page holds the page the step goes to, and setting it redirects the step,
                // either back to the file page or past the shape page to the finish page.
                if (e.Page == pageRegion && !bFileChosen) e.Page = pageFile;
                else if (e.Page == pageShape && bWholeView) e.Page = pageFinish;
            };
            pageFile.CloseFromNext += onNext;
            pageRegion.CloseFromNext += onNext;
            pageFinish.CloseFromBack += (s, e) => e.Cancel = true;

            using (var form = new Form())
            {
                form.Controls.Add(wizard);
                Assert.Same(pageFile, wizard.Page);
                // bFileChosen is still false, so the handler sends the step back to pageFile.
                wizard.Next();
                Assert.Same(pageFile, wizard.Page);
                bFileChosen = true;
                wizard.Next();
                Assert.Same(pageRegion, wizard.Page);
                // From pageRegion the target is pageShape, and bWholeView is true, so the step
                // lands on pageFinish.
                wizard.Next();
                Assert.Same(pageFinish, wizard.Page);
                wizard.Back();
                Assert.Same(pageFinish, wizard.Page);

                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) => { timer.Stop(); wizard.Next(); };
                timer.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
        }
    }
}
