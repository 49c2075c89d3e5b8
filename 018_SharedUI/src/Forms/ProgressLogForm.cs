/*
 * Shows a read-only log, a marquee progress bar and one button whose role depends on the current
 * EButton value. Setting Button shows or hides the layout items and relabels the button. A click
 * then raises ButtonClicked (Abort), closes the form (Close) or does nothing (None). AppendToLog
 * timestamps a line and queues the memo update through BeginInvoke. That update drops the oldest
 * lines so at most MaxLineCount remain.
 */
namespace Shared.UI.Forms
{
	using System;
	using System.ComponentModel;
	using Shared.Core;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraLayout;
	using DevExpress.XtraLayout.Utils;
	using Properties;
	
	
	
	public class ProgressLogForm : TemplateDialogForm
	{
		public enum EButton
		{
			None  = 0,
			Abort = 1,
			Close = 2,
		}

		public event Action<EButton> ButtonClicked;

		private long    _maxLineCount;
		private EButton _button;

		private IContainer                 components;
		private LayoutControl              layoutControl1;
		private LayoutControlGroup         layoutControlGroup1;
		private SimpleButton               _btnMultipurpose;
		private MarqueeProgressBarControl  _pgProgress;
		private MemoEdit                   _memoLog;
		private LayoutControlItem          _layMemoLog;
		private LayoutControlItem          _layPgProgress;
		private LayoutControlItem          _layBtnMultipurpose;

		public EButton Button
		{
			get { return _button; }
			// None hides the button, Abort shows it beside the progress bar, and Close shows it
			// while hiding the bar. The field is stored last, so an out-of-range value throws and
			// leaves the previous state unchanged.
			set
			{
				switch (value)
				{
					case EButton.None:
						_layBtnMultipurpose.Visibility = LayoutVisibility.Never;
						_layPgProgress.Visibility      = LayoutVisibility.Always;
						break;
					case EButton.Abort:
						_btnMultipurpose.Text          = Resources.strAbort;
						_layBtnMultipurpose.Visibility = LayoutVisibility.Always;
						_layPgProgress.Visibility      = LayoutVisibility.Always;
						break;
					case EButton.Close:
						_btnMultipurpose.Text          = Resources.strClose;
						_layBtnMultipurpose.Visibility = LayoutVisibility.Always;
						_layPgProgress.Visibility      = LayoutVisibility.Never;
						break;
					default:
						throw new ArgumentOutOfRangeException("value", value, null);
				}

				_button = value;
			}
		}

		/// <summary>
		/// Caps how many memo lines are kept; at zero or below, only the newest line survives each
		/// append.
		/// </summary>
		public long MaxLineCount
		{
			get { return _maxLineCount; }
			set { _maxLineCount = value; }
		}

		public ProgressLogForm(EButton button = EButton.None)
		{
			InitializeComponent();

			MaxLineCount = 200;
			// Must follow InitializeComponent because the Button setter writes to the layout items
			// and button it creates.
			Button       = button;
		}

		private void OnMultipurposeBtnClicked(object sender, EventArgs e)
		{
			try
			{
				switch (_button)
				{
					case EButton.Abort:
						ButtonClicked.Fire(_button);
						break;
					case EButton.Close:
						Close();
						break;
					case EButton.None:
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			catch (Exception ex)
			{
				// Errors, including those thrown by ButtonClicked subscribers, are shown in a
				// message box instead of propagating.
				ex.Handle(this, ErrorHandling.MessageBox);
			}
		}

		public void AppendToLog(string strLine, bool bPrependTimestamp = true)
		{
			if (string.IsNullOrWhiteSpace(strLine))
				return;

			if (bPrependTimestamp)
				strLine = "[" + DateTime.Now + "] " + strLine;

			this.BeginInvoke(() =>
			{
				// Keeps MaxLineCount - 1 old lines to leave room for the new one; with 200 lines
				// and a cap of 200, Skip(1) keeps 199 and the append makes 200.
				var lines =
					(_memoLog.Lines.Length >= MaxLineCount)
					? _memoLog.Lines.Skip((int) (_memoLog.Lines.Length - MaxLineCount + 1))
					: _memoLog.Lines;

				_memoLog.Lines = lines.Concat(new[] {strLine}).ToArray();

				// Moving the caret to the end and scrolling keeps the newest line in view.
				_memoLog.SelectionStart = _memoLog.Text.Length;
				_memoLog.ScrollToCaret();
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ProgressLogForm));
			this.layoutControl1      = new LayoutControl();
			this._btnMultipurpose    = new SimpleButton();
			this._pgProgress         = new MarqueeProgressBarControl();
			this._memoLog            = new MemoEdit();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this._layMemoLog         = new LayoutControlItem();
			this._layPgProgress      = new LayoutControlItem();
			this._layBtnMultipurpose = new LayoutControlItem();
			((ISupportInitialize) (this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize) (this._pgProgress.Properties)).BeginInit();
			((ISupportInitialize) (this._memoLog.Properties)).BeginInit();
			((ISupportInitialize) (this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize) (this._layMemoLog)).BeginInit();
			((ISupportInitialize) (this._layPgProgress)).BeginInit();
			((ISupportInitialize) (this._layBtnMultipurpose)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			this._lblDescription.Appearance.Font = (Font) resources.GetObject("_lblDescription.Appearance.Font");
			this._hlpProvider.SetShowHelp(this._lblDescription, (bool) resources.GetObject("_lblDescription.ShowHelp"));
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			// 
			// _lblTitle
			// 
			this._lblTitle.Appearance.Font = (Font) resources.GetObject("_lblTitle.Appearance.Font");
			this._hlpProvider.SetShowHelp(this._lblTitle, (bool) resources.GetObject("_lblTitle.ShowHelp"));
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this._btnMultipurpose);
			this.layoutControl1.Controls.Add(this._pgProgress);
			this.layoutControl1.Controls.Add(this._memoLog);
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(599, 109, 250, 350);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this._hlpProvider.SetShowHelp(this.layoutControl1, (bool) resources.GetObject("layoutControl1.ShowHelp"));
			// 
			// _btnMultipurpose
			// 
			this._btnMultipurpose.Appearance.Font = (Font) resources.GetObject("_btnMultipurpose.Appearance.Font");
			this._btnMultipurpose.Appearance.Options.UseFont = true;
			resources.ApplyResources(this._btnMultipurpose, "_btnMultipurpose");
			this._btnMultipurpose.Name = "_btnMultipurpose";
			this._btnMultipurpose.StyleController = this.layoutControl1;
			this._btnMultipurpose.Click += new EventHandler(this.OnMultipurposeBtnClicked);
			// 
			// _pgProgress
			// 
			resources.ApplyResources(this._pgProgress, "_pgProgress");
			this._pgProgress.Name = "_pgProgress";
			this._pgProgress.StyleController = this.layoutControl1;
			// 
			// _memoLog
			// 
			resources.ApplyResources(this._memoLog, "_memoLog");
			this._memoLog.Name = "_memoLog";
			this._memoLog.Properties.ReadOnly = true;
			this._memoLog.StyleController = this.layoutControl1;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this._layMemoLog,
				this._layPgProgress,
				this._layBtnMultipurpose});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new Size(590, 394);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// _layMemoLog
			// 
			this._layMemoLog.Control = this._memoLog;
			resources.ApplyResources(this._layMemoLog, "_layMemoLog");
			this._layMemoLog.Location = new Point(0, 0);
			this._layMemoLog.Name = "_layMemoLog";
			this._layMemoLog.Size = new Size(570, 317);
			this._layMemoLog.TextSize = new Size(0, 0);
			this._layMemoLog.TextToControlDistance = 0;
			this._layMemoLog.TextVisible = false;
			// 
			// _layPgProgress
			// 
			this._layPgProgress.Control = this._pgProgress;
			resources.ApplyResources(this._layPgProgress, "_layPgProgress");
			this._layPgProgress.Location = new Point(0, 317);
			this._layPgProgress.MaxSize = new Size(0, 22);
			this._layPgProgress.MinSize = new Size(54, 22);
			this._layPgProgress.Name = "_layPgProgress";
			this._layPgProgress.Size = new Size(570, 22);
			this._layPgProgress.SizeConstraintsType = SizeConstraintsType.Custom;
			this._layPgProgress.TextSize = new Size(0, 0);
			this._layPgProgress.TextToControlDistance = 0;
			this._layPgProgress.TextVisible = false;
			// 
			// _layBtnMultipurpose
			// 
			this._layBtnMultipurpose.Control = this._btnMultipurpose;
			resources.ApplyResources(this._layBtnMultipurpose, "_layBtnMultipurpose");
			this._layBtnMultipurpose.Location = new Point(0, 339);
			this._layBtnMultipurpose.MaxSize = new Size(0, 35);
			this._layBtnMultipurpose.MinSize = new Size(76, 35);
			this._layBtnMultipurpose.Name = "_layBtnMultipurpose";
			this._layBtnMultipurpose.Size = new Size(570, 35);
			this._layBtnMultipurpose.SizeConstraintsType = SizeConstraintsType.Custom;
			this._layBtnMultipurpose.TextSize = new Size(0, 0);
			this._layBtnMultipurpose.TextToControlDistance = 0;
			this._layBtnMultipurpose.TextVisible = false;
			// 
			// ProgressLogForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Name = "ProgressLogForm";
			this._hlpProvider.SetShowHelp(this, (bool) resources.GetObject("$this.ShowHelp"));
			this.Controls.SetChildIndex(this.layoutControl1, 0);
			((ISupportInitialize) (this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize) (this._pgProgress.Properties)).EndInit();
			((ISupportInitialize) (this._memoLog.Properties)).EndInit();
			((ISupportInitialize) (this.layoutControlGroup1)).EndInit();
			((ISupportInitialize) (this._layMemoLog)).EndInit();
			((ISupportInitialize) (this._layPgProgress)).EndInit();
			((ISupportInitialize) (this._layBtnMultipurpose)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
