using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Shared.UI.Forms
{
    partial class ChangelogForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;
        private MemoEdit _textNews;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ChangelogForm));
            _textNews = new MemoEdit();
            ((ISupportInitialize) (_textNews.Properties)).BeginInit();
            SuspendLayout();
            // 
            // _lblDescription
            // 
            _lblDescription.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("_lblDescription.Appearance.Font")));
            resources.ApplyResources(_lblDescription, "_lblDescription");
            _hlpProvider.SetShowHelp(_lblDescription, ((bool) (resources.GetObject("_lblDescription.ShowHelp"))));
            // 
            // _lblTitle
            // 
            _lblTitle.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("_lblTitle.Appearance.Font")));
            _hlpProvider.SetShowHelp(_lblTitle, ((bool) (resources.GetObject("_lblTitle.ShowHelp"))));
            resources.ApplyResources(_lblTitle, "_lblTitle");
            // 
            // _textNews
            // 
            resources.ApplyResources(_textNews, "_textNews");
            _textNews.Name = "_textNews";
            _textNews.Properties.Appearance.Font = ((System.Drawing.Font) (resources.GetObject("_textNews.Properties.Appearance.Font")));
            _textNews.Properties.Appearance.Options.UseFont = true;
            _textNews.Properties.ReadOnly = true;
            _hlpProvider.SetShowHelp(_textNews, ((bool) (resources.GetObject("_textNews.ShowHelp"))));
            // 
            // ChangelogForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_textNews);
            FormBorderStyle = FormBorderStyle.Sizable;
            _hlpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            _hlpProvider.SetHelpNavigator(this, ((HelpNavigator) (resources.GetObject("$this.HelpNavigator"))));
            Name = "ChangelogForm";
            _hlpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            Controls.SetChildIndex(_textNews, 0);
            ((ISupportInitialize) (_textNews.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
