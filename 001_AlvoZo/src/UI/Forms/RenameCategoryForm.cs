/*
 * Dialog that edits a category name, prefilled with the old value, and exposes the current text
 * through Category. Closing is refused while the text is empty, whatever triggered the close. OK
 * sets DialogResult only for non-empty text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;

namespace AlvoZo.UI.Forms
{
  public class RenameCategoryForm : global::Shared.UI.Forms.TemplateDialogForm
  {
    #region properties

    public string Category => _textCategory.Text;

    #endregion

    #region constructors

    public RenameCategoryForm(string strOldCategory, System.Drawing.Icon icon)
    {
      InitializeComponent();
      this.Icon = icon;
      _textCategory.Text = strOldCategory;
    }

    #endregion

    #region event handlers

    private void OnFormClosing(Object sender, FormClosingEventArgs e)
    {
      // Whitespace-only text is not empty, so it lets the form close.
      e.Cancel = string.IsNullOrEmpty(_textCategory.Text);
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
      try
      {
        // Failures here are logged, and break into an attached debugger, instead of being thrown.
        _textCategory.Focus();
        ActiveControl = _textCategory;
      }
      catch (Exception exc)
      {
        if(Debugger.IsAttached)
          Debugger.Break();

        var log = LogManager.GetLogger(GetType());
        log.Error(exc.Message, exc);
      }
    }

    private void OnOkBtnClick(Object sender, EventArgs e)
    {
      // With empty text DialogResult stays unset, so the form stays open.
      if (!string.IsNullOrEmpty(_textCategory.Text))
      {
        DialogResult = DialogResult.OK;
      }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton is _btnOk, so pressing Enter also runs OnOkBtnClick and its non-empty check.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameCategoryForm));
      this._textCategory = new DevExpress.XtraEditors.TextEdit();
      this._btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.label1 = new DevExpress.XtraEditors.LabelControl();
      tableLayoutPanel1 = new TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this._textCategory.Properties)).BeginInit();
      tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _lblDescription
      // 
      this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
      resources.ApplyResources(this._lblDescription, "_lblDescription");
      this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
      // 
      // _lblTitle
      // 
      this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
      this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
      resources.ApplyResources(this._lblTitle, "_lblTitle");
      // 
      // _textCategory
      // 
      resources.ApplyResources(this._textCategory, "_textCategory");
      this._textCategory.Name = "_textCategory";
      this._hlpProvider.SetShowHelp(this._textCategory, ((bool)(resources.GetObject("_textCategory.ShowHelp"))));
      // 
      // _btnOk
      // 
      resources.ApplyResources(this._btnOk, "_btnOk");
      this._btnOk.Name = "_btnOk";
      this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(resources.GetObject("_btnOk.ShowHelp"))));
      this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
      this.label1.Name = "label1";
      this._hlpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(label1, 0, 0);
      tableLayoutPanel1.Controls.Add(_textCategory, 1, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      this._hlpProvider.SetShowHelp(tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
      // 
      // RenameCategoryForm
      // 
      this.AcceptButton = this._btnOk;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.ControlBox = false;
      this.Controls.Add(tableLayoutPanel1);
      this.Controls.Add(_btnOk);
      this.Name = "RenameCategoryForm";
      this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.FormClosing += this.OnFormClosing;
      this.Load += this.OnFormLoad;
      this.Controls.SetChildIndex(this._btnOk, 0);
      this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
      ((System.ComponentModel.ISupportInitialize)(this._textCategory.Properties)).EndInit();
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #region members

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.TextEdit _textCategory;
    private DevExpress.XtraEditors.SimpleButton _btnOk;
    private LabelControl label1;
    private TableLayoutPanel tableLayoutPanel1;

    #endregion
  }
}
