/*
 * Dialog that adds a new revision entry to the current project. On load it proposes the next
 * revision number and fills in the current user name. On Save it builds a revision from the three
 * fields, stamped with the local time, and inserts it at the head of the project's revision list.
 * Both handlers log errors and show them in a message box instead of throwing, so a failed save
 * leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlvoZo.UI.Tools;
using log4net;

namespace AlvoZo.UI.Forms
{
    [ComVisible(false)]
    internal class SaveRevisionForm :

 global::Shared.UI.Forms.TemplateDialogForm
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;

        private global::DevExpress.XtraEditors.LabelControl labelControl1;

        private global::DevExpress.XtraEditors.LabelControl labelControl2;

        private global::DevExpress.XtraEditors.LabelControl labelControl3;

        private global::DevExpress.XtraEditors.SimpleButton _btnSave;

        private global::DevExpress.XtraEditors.TextEdit _textRevision;

        private global::DevExpress.XtraEditors.TextEdit _textUser;

        private global::DevExpress.XtraEditors.MemoEdit _memoComment;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SaveRevisionForm()
        {
            eIQAJ3BrGWBNhiB9AM.edJcH9OrQ64WNrbZRf.v7qBbLpzISwtl();
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveBtnClick(object sender, EventArgs e)
        {
            try
            {
                // The revision box is read-only, so its text is whatever OnFormLoad wrote. If
                // loading failed and the box stayed empty, Convert.ToInt32 throws and the catch
                // below reports it.
                global::AlvoZo.XML.Projects.AlvoZoProject.Revision value = new global::AlvoZo.XML.Projects.AlvoZoProject.Revision(Convert.ToInt32(_textRevision.Text), _memoComment.Text, _textUser.Text, DateTime.Now);
                // Inserting at index 0 puts the newest revision first in the list.
                TemplateToolControl.Project.Revisions.Insert(0, value);
                // For a modal dialog, setting DialogResult closes it. This is reached only if the
                // insert succeeded.
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // The next number is the current count plus one, so with 3 existing revisions the
                // box shows "4". Invariant culture keeps it parseable on Save.
                _textRevision.Text = (TemplateToolControl.Project.Revisions.Count + 1).ToString(CultureInfo.InvariantCulture);
                _textUser.Text = Environment.UserName;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, global::AlvoZo.Properties.Resources.strError, ex, true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the revision box is read-only; the user and comment boxes stay editable. The Save
        /// click and the form Load event are wired here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Forms.SaveRevisionForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this._btnSave = new DevExpress.XtraEditors.SimpleButton();
            this._textRevision = new DevExpress.XtraEditors.TextEdit();
            this._textUser = new DevExpress.XtraEditors.TextEdit();
            this._memoComment = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textRevision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoComment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblDescription
            // 
            this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34454))));
            resources.ApplyResources(this._lblDescription, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34520));
            this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34554)))));
            // 
            // _lblTitle
            // 
            this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34606))));
            this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34660)))));
            resources.ApplyResources(this._lblTitle, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34700));
            // 
            // _hlpProvider
            // 
            resources.ApplyResources(this._hlpProvider, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34722));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31536));
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._btnSave, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._textRevision, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._textUser, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._memoComment, 1, 1);
            this.tableLayoutPanel1.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31536);
            this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34874)))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32282));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32312))));
            this.labelControl1.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32282);
            this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(34930)))));
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32174));
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32204))));
            this.labelControl2.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(32174);
            this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35960)))));
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31844));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31874))));
            this.labelControl3.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31844);
            this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35052)))));
            // 
            // _btnSave
            // 
            resources.ApplyResources(this._btnSave, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(334530));
            this.tableLayoutPanel1.SetColumnSpan(this._btnSave, 2);
            this._btnSave.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(334530);
            this._hlpProvider.SetShowHelp(this._btnSave, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(334550)))));
            this._btnSave.Click += new System.EventHandler(OnSaveBtnClick);
            // 
            // _textRevision
            // 
            resources.ApplyResources(this._textRevision, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(467926));
            this._textRevision.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(467926);
            this._textRevision.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._textRevision.Properties.ReadOnly = true;
            this._hlpProvider.SetShowHelp(this._textRevision, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(467956)))));
            // 
            // _textUser
            // 
            resources.ApplyResources(this._textUser, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35240));
            this._textUser.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35240);
            this._textUser.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._textUser, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(35262)))));
            // 
            // _memoComment
            // 
            resources.ApplyResources(this._memoComment, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(468004));
            this._memoComment.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(468004);
            this._memoComment.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.True;
            this._hlpProvider.SetShowHelp(this._memoComment, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(468032)))));
            // 
            // SaveRevisionForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(31038));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(468078);
            this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject(e5d1OZESgxkHKTAiuF.eqqrt5LE3cVaS2s6Kr.e8Z2cyNK3(36774)))));

            this.Load += OnFormLoad;

            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textRevision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._memoComment.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
