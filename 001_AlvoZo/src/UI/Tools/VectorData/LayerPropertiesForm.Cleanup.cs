/*
 * Drops two vector-data tables from the form's database connection and reports the result on the
 * UI thread. CleanupMethod runs both DROP statements in turn, then passes null or the caught
 * exception to OnCleanupFinished. That method re-enables the cleanup button, closes the wait form,
 * and shows a success message or logs and shows the error.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

using log4net;

using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
    public partial class LayerPropertiesForm : TemplateDialogForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCleanupFinished(Exception ex)
        {
            // CleanupMethod may call this off the UI thread; BeginInvoke queues the same call on
            // the UI thread without blocking the caller, so the controls are only touched there.
            if (base.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.OnCleanupFinished(ex)));

                return;
            }

            this._btnCleanup.Enabled = true;

            this._mgrSplash.CloseWaitForm();

            // A null exception means both drops completed.
            if (ex == null)
            {
                TemplateMessageBox.ShowDialog(this, Properties.Resources.strFinished, Properties.Resources.strSuccess, SystemIcons.Information, MessageBoxButtons.OK, null, null, true, null);

                return;
            }

            LogManager.GetLogger(base.GetType()).Error(ex.Message, ex);

            TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CleanupMethod(object objParam)
        {
            try
            {
                using (DbCommand dbCmd = this._connDb.CreateCommand())
                {
                    // IF EXISTS lets a repeated cleanup succeed when the table is already gone.
                    dbCmd.CommandText = "DROP TABLE IF EXISTS firebreak_vector_data";

                    dbCmd.ExecuteNonQuery();
                }

                using (DbCommand dbCmd = this._connDb.CreateCommand())
                {
                    dbCmd.CommandText = "DROP TABLE IF EXISTS surface_fuels_vector_data";

                    dbCmd.ExecuteNonQuery();
                }

                this.OnCleanupFinished(null);
            }
            catch (Exception ex)
            {
                // A failure in the first drop skips the second, so one table may remain.
                this.OnCleanupFinished(ex);
            }
            finally
            {
                // This runs on success and on failure alike.
                this._threadProcessing = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is null when the form holds no designer components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
