// Stands in for DevExpress (DevExpress.XtraWaitForm): the plain stand-in over WinForms (see shared/DESIGN.md).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
	/// <summary>A caption and a description over a moving progress bar.</summary>
	public class ProgressPanel : Control
	{
		private readonly Label _labelCaption = new Label();
		private readonly Label _labelDescription = new Label();
		private readonly ProgressBar _progress = new ProgressBar();

		public ProgressPanel()
		{
			_labelCaption.Dock = DockStyle.Top;
			_labelCaption.Font = new Font(Font, FontStyle.Bold);
			_labelCaption.Text = "Please wait";
			_labelDescription.Dock = DockStyle.Top;
			_labelDescription.Text = "Loading ...";
			_progress.Dock = DockStyle.Bottom;
			_progress.Height = 14;
			_progress.Style = ProgressBarStyle.Marquee;
			Controls.Add(_progress);
			Controls.Add(_labelDescription);
			Controls.Add(_labelCaption);
			Size = new Size(240, 66);
		}

		public string Caption { get { return _labelCaption.Text; } set { _labelCaption.Text = value; } }
		public string Description { get { return _labelDescription.Text; } set { _labelDescription.Text = value; } }
		public bool ShowCaption { get { return _labelCaption.Visible; } set { _labelCaption.Visible = value; } }
		public bool ShowDescription { get { return _labelDescription.Visible; } set { _labelDescription.Visible = value; } }
	}

	/// <summary>A form shown while work goes on; a derived form shows caption and description its own way.</summary>
	public class WaitForm : XtraForm
	{
		public WaitForm()
		{
			FormBorderStyle = FormBorderStyle.FixedSingle;
			ControlBox = false;
			ShowInTaskbar = false;
		}

		public virtual void SetCaption(string caption) { }
		public virtual void SetDescription(string description) { }
		public virtual void ProcessCommand(Enum cmd, object arg) { }
	}

	/// <summary>The wait form shown where no type is given: a progress panel.</summary>
	internal class StandardWaitForm : WaitForm
	{
		private readonly ProgressPanel _panel = new ProgressPanel();

		public StandardWaitForm()
		{
			ClientSize = new Size(260, 86);
			_panel.Dock = DockStyle.Fill;
			_panel.Padding = new Padding(10);
			Controls.Add(_panel);
		}

		public override void SetCaption(string caption) { _panel.Caption = caption; }
		public override void SetDescription(string description) { _panel.Description = description; }
	}
}
