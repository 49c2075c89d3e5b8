namespace Shared.UI.Controls
{
    partial class HtmlControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._wbContent = new Shared.UI.Controls.HtmlControl.MyWebBrower();
            this.SuspendLayout();
            // 
            // _wbContent
            // 
            this._wbContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._wbContent.Location = new System.Drawing.Point(0, 0);
            this._wbContent.MinimumSize = new System.Drawing.Size(20, 20);
            this._wbContent.Name = "_wbContent";
            this._wbContent.Size = new System.Drawing.Size(391, 335);
            this._wbContent.TabIndex = 0;
            this._wbContent.Url = new System.Uri("", System.UriKind.Relative);
            this._wbContent.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
            this._wbContent.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnNewWindow);
            this._wbContent.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnNavigating);
            // 
            // HtmlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wbContent);
            this.Name = "HtmlControl";
            this.Size = new System.Drawing.Size(391, 335);
            this.ResumeLayout(false);

        }

        #endregion

        private HtmlControl.MyWebBrower _wbContent;
    }
}
