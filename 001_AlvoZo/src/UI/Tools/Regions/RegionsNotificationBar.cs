/*
 * Shows a notification bar with a wrapping, HTML-capable message label and a clipping toggle
 * switch laid out in a table panel. When the user flips the switch, ClippingModeChanged is raised
 * with the new state. Setting ClippingMode from code raises a guard flag, so the Toggled handler
 * returns without raising the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Shared.UI;
using Shared.UI.Controls;
using Shared.Core.Common;

namespace AlvoZo.UI.Tools.Regions
{
    public class RegionsNotificationBar : TemplateNotificationBar
    {
        public RegionsNotificationBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only while the ClippingMode setter moves the switch, so a code-driven change is not
        /// reported back as a user change.
        /// </summary>
        private bool _bUpdating;

        public event EventHandler<EventArgs<bool>> ClippingModeChanged;

        /// <summary>
        /// Hides the inherited Text, so reads and writes go to the message label instead.
        /// </summary>
        public string Text
        {
            get => _lblNotification.Text;
            set => _lblNotification.Text = value;
        }

        public bool ClippingMode
        {
            get => _switchClipping.IsOn;
            set
            {
                _bUpdating = true;
                _switchClipping.IsOn = value;
                _bUpdating = false;
            }
        }

        private void OnClippingSwitchToggled(object sender, EventArgs e)
        {
            if (_bUpdating)
                return;

            // The handler is copied to a local before the null-conditional call, so with no
            // subscribers nothing is raised.
            var handler = ClippingModeChanged;
            handler?.Invoke(this, new EventArgs<bool>(_switchClipping.IsOn));
        }

        #region Dispose
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region generated stuff for designer

        private LabelControl _lblNotification;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl1;
        private ToggleSwitch _switchClipping;

        private IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionsNotificationBar));
            this._lblNotification = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._switchClipping = new DevExpress.XtraEditors.ToggleSwitch();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._switchClipping.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblNotification
            // 
            resources.ApplyResources(this._lblNotification, "_lblNotification");
            this._lblNotification.AllowHtmlString = true;
            this._lblNotification.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblNotification.Appearance.DisabledImage")));
            this._lblNotification.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblNotification.Appearance.Font")));
            this._lblNotification.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblNotification.Appearance.FontSizeDelta")));
            this._lblNotification.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblNotification.Appearance.FontStyleDelta")));
            this._lblNotification.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblNotification.Appearance.GradientMode")));
            this._lblNotification.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblNotification.Appearance.HoverImage")));
            this._lblNotification.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblNotification.Appearance.Image")));
            this._lblNotification.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblNotification.Appearance.PressedImage")));
            this._lblNotification.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._lblNotification.Name = "_lblNotification";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._switchClipping, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // _switchClipping
            // 
            resources.ApplyResources(this._switchClipping, "_switchClipping");
            this._switchClipping.Name = "_switchClipping";
            this._switchClipping.Properties.AccessibleDescription = resources.GetString("_switchClipping.Properties.AccessibleDescription");
            this._switchClipping.Properties.AccessibleName = resources.GetString("_switchClipping.Properties.AccessibleName");
            this._switchClipping.Properties.AutoHeight = ((bool)(resources.GetObject("_switchClipping.Properties.AutoHeight")));
            this._switchClipping.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.Enabled;
            this._switchClipping.Properties.OffText = resources.GetString("_switchClipping.Properties.OffText");
            this._switchClipping.Properties.OnText = resources.GetString("_switchClipping.Properties.OnText");
            this._switchClipping.Toggled += OnClippingSwitchToggled;
            // 
            // RegionsNotificationBar
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("RegionsNotificationBar.Appearance.BackColor")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("RegionsNotificationBar.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("RegionsNotificationBar.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("RegionsNotificationBar.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("RegionsNotificationBar.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._lblNotification);
            this.Name = "RegionsNotificationBar";
            this.Controls.SetChildIndex(this._lblNotification, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._switchClipping.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
