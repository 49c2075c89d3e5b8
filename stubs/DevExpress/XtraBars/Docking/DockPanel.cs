// Stands in for DevExpress.XtraBars.Docking.DockPanel: a plain stand-in over a WinForms Panel
// with a caption strip and a close button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>The client area of a dock panel, where its content goes.</summary>
    [ToolboxItem(false)]
    public class ControlContainer : Panel
    {
    }

    /// <summary>
    /// A docked, closable panel. Showing or hiding it (Visibility, Show, Hide, Visible) raises
    /// VisibilityChanged on it and on its manager; the close button hides it and raises ClosedPanel.
    /// </summary>
    [ToolboxItem(false)]
    public class DockPanel : Panel
    {
        private readonly Label _lblCaption;
        private readonly Panel _pnlHeader;
        private DockingStyle _dock = DockingStyle.Float;
        private DockVisibility _visibility = DockVisibility.Visible;
        private Form _floatForm;
        private bool _bSetting;
        private bool _bTabbed;

        public DockPanel()
        {
            ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
            _pnlHeader = new Panel { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption };
            _lblCaption = new Label { Dock = System.Windows.Forms.DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText, AutoEllipsis = true };
            // A label: Mono draws no text on a button this small.
            var btnClose = new Label { Text = "×", Dock = System.Windows.Forms.DockStyle.Right, Width = 20, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.ActiveCaptionText, Cursor = Cursors.Hand };
            btnClose.Click += (s, e) => Close();
            _pnlHeader.Controls.Add(_lblCaption);
            _pnlHeader.Controls.Add(btnClose);
            Controls.Add(ControlContainer);
            Controls.Add(_pnlHeader);
            // Wide enough for a tool's labels and inputs side by side (the panels open without a saved layout).
            Size = new Size(300, 250);
        }

        public event DockPanelEventHandler ClosedPanel;
        public event VisibilityChangedEventHandler VisibilityChanged;

        public ControlContainer ControlContainer { get; private set; }

        /// <summary>What is added to the panel goes into its client area, as in DevExpress's panel (else the area covered it).</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (ControlContainer != null && e.Control != ControlContainer && e.Control != _pnlHeader) ControlContainer.Controls.Add(e.Control);
        }
        internal Splitter Splitter { get; set; }
        public DockManager DockManager { get; internal set; }
        public Guid ID { get; set; }
        public Image Image { get; set; }
        public string TabText { get; set; }
        /// <summary>Whether the panel sits as a page of the tabbed view of the form's document manager.</summary>
        public bool DockedAsTabbedDocument
        {
            get { return _bTabbed; }
            set
            {
                _bTabbed = value;
                if (value) DockManager?.DockAsTabbed(this);
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; _lblCaption.Text = value; if (_floatForm != null) _floatForm.Text = value; }
        }

        /// <summary>The side the panel docks at.</summary>
        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                switch (value)
                {
                    case DockingStyle.Left: base.Dock = System.Windows.Forms.DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = System.Windows.Forms.DockStyle.Right; break;
                    case DockingStyle.Top: base.Dock = System.Windows.Forms.DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = System.Windows.Forms.DockStyle.Bottom; break;
                    default: base.Dock = System.Windows.Forms.DockStyle.Fill; break;
                }
            }
        }

        public DockVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (value == DockVisibility.Hidden) Hide(); else Show();
                SetVisibility(value);
            }
        }

        /// <summary>Hides the panel at once.</summary>
        public void HideImmediately() => Visibility = DockVisibility.Hidden;

        /// <summary>Hides the panel and raises ClosedPanel.</summary>
        public void Close()
        {
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
            DockManager?.OnPanelClosed(this);
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (Splitter != null) Splitter.Visible = value;
            if (_floatForm != null && !_bSetting) { if (value) _floatForm.Show(); else _floatForm.Hide(); }
            if (!_bSetting) SetVisibility(value ? DockVisibility.Visible : DockVisibility.Hidden);
        }

        private void SetVisibility(DockVisibility value)
        {
            if (_visibility == value) return;
            DockVisibility old = _visibility;
            _visibility = value;
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(this, value, old));
            DockManager?.OnPanelVisibilityChanged(this, value, old);
        }

        /// <summary>Shows a floating panel in a tool window of its own.</summary>
        internal void ShowFloating(Control owner)
        {
            if (_floatForm == null)
            {
                _floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, Text = Text, ShowInTaskbar = false, ClientSize = Size, StartPosition = FormStartPosition.CenterParent };
                _pnlHeader.Visible = false;
                base.Dock = System.Windows.Forms.DockStyle.Fill;
                _floatForm.Controls.Add(this);
                _floatForm.FormClosing += (s, e) =>
                {
                    if (e.CloseReason != CloseReason.UserClosing) return;
                    e.Cancel = true;
                    Close();
                };
            }
            if (_visibility != DockVisibility.Hidden)
            {
                Form f = owner?.FindForm();
                if (f != null && f.Visible) _floatForm.Show(f); else _floatForm.Show();
            }
        }

        /// <summary>Takes the panel out of its floating window.</summary>
        internal void ReleaseFloating()
        {
            if (_floatForm == null) return;
            Form f = _floatForm;
            _floatForm = null;
            f.Controls.Remove(this);
            _bSetting = true;
            try { f.Dispose(); } finally { _bSetting = false; }
            _pnlHeader.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _floatForm != null) { _bSetting = true; _floatForm.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
