/*
 * Timer ticks open at most one task overview window over _Tasks; _taskOverviewForm holds the open
 * window and is reset when it closes, so a later tick can reopen it.
 */
using System;
using System.Timers;
using Shared.UI.Forms;

namespace AlvoZo.PANOProcess.UI.BackOffice
{
    public partial class PANOProcessForm : TemplateDialogForm
    {
        private void Timer_Elapsed(object s, ElapsedEventArgs e)
        {
            OpenOverviewForm();
        }

        private void OpenOverviewForm()
        {
            if (_taskOverviewForm != null) // Already visible
                return;

            _taskOverviewForm = new TaskOverviewForm(_Tasks);
            _taskOverviewForm.Closed += (OnTaskOverviewFormClosed);
            _taskOverviewForm.Show();
        }

        private void OnTaskOverviewFormClosed(object s, EventArgs e)
        {
            // Without this reset, the null guard would stop every later tick from opening the
            // window.
            _taskOverviewForm = null;
        }
    }
}
