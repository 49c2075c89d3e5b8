using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Shared.UI.Controls
{
    /// <summary>
    /// Base of the notification bars shown on top of the 3D view: an information icon on the
    /// left (the bars put their own controls to the right of it) on the info colour.
    /// </summary>
    public class TemplateNotificationBar : XtraUserControl
    {
        #region Private Data
        private PictureEdit _pbIcon;
        #endregion

        #region Public Data
        /// <summary>
        /// An immediate bar gives way to the next bar and hides itself after a while; the view
        /// sets it when it shows the bar as immediate.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsImmediate { get; set; }
        #endregion

        #region Constructors
        public TemplateNotificationBar()
        {
            InitializeComponent();
        }
        #endregion

        #region Component designer generated code
        private void InitializeComponent()
        {
            this._pbIcon = new PictureEdit();
            ((ISupportInitialize)(this._pbIcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _pbIcon
            // 
            this._pbIcon.Location = new Point(3, 3);
            this._pbIcon.Name = "_pbIcon";
            this._pbIcon.Properties.AllowFocused = false;
            this._pbIcon.Properties.BorderStyle = BorderStyles.NoBorder;
            this._pbIcon.Properties.ReadOnly = true;
            this._pbIcon.Properties.ShowMenu = false;
            this._pbIcon.Properties.SizeMode = PictureSizeMode.Zoom;
            this._pbIcon.Size = new Size(42, 42);
            this._pbIcon.EditValue = SystemIcons.Information.ToBitmap();
            // 
            // TemplateNotificationBar
            // 
            this.Appearance.BackColor = SystemColors.Info;
            this.Appearance.Options.UseBackColor = true;
            this.BackColor = SystemColors.Info;
            this.Controls.Add(this._pbIcon);
            this.Name = "TemplateNotificationBar";
            this.Size = new Size(129, 60);
            ((ISupportInitialize)(this._pbIcon.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
