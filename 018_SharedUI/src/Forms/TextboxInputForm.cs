/*
 * Modal-style dialog that asks for a single line of text and can check it with a caller-supplied
 * delegate. Enter in the textbox or the OK button accepts the text. The form closes with
 * DialogResult.OK if there is no validator or it returns true; otherwise the text is cleared and
 * the dialog stays open. Escape closes with Cancel. When a sender control is given, OnShown moves
 * the form so its textbox sits over that control, and callers read InputText afterwards.
 */
namespace Shared.UI.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	public class TextboxInputForm : XtraForm
	{
		public delegate bool ValidateInput(TextboxInputForm form);
		/// <summary>
		/// Checked only on the Enter key; clicking OK does not test for empty text.
		/// </summary>
		public bool AllowEmptyInput;

		protected readonly ValidateInput _delCheckInput;
		protected readonly Control       _sender;

		private IContainer                   components;
		private System.Windows.Forms.TextBox _textBox;
		private System.Windows.Forms.Button  _btnOK;

		public string InputText
		{
			get { return _textBox.Text; }
		}

		public TextboxInputForm(string strText, string strCaption) : this(strText, strCaption, null, null)
		{
		}

		public TextboxInputForm(string strText, Control sender) : this(strText, sender, null)
		{
		}

		public TextboxInputForm(string strText, Control sender, ValidateInput delCheckInput)
		{
			_sender        = sender;
			_delCheckInput = delCheckInput;
			
			InitializeComponent();

			// The caption is taken from the sender's Text, or left empty without a sender.
			Text = sender != null ? sender.Text : "";
			_textBox.Text = strText;
		}

		public TextboxInputForm(string strText, string strCaption, Control sender) : this(strText, strCaption, sender, null)
		{
		}

		public TextboxInputForm(string strText, string strCaption, Control sender, ValidateInput delCheckInput)
		{
			_sender        = sender;
			_delCheckInput = delCheckInput;

			InitializeComponent();

			Text = strCaption;
			_textBox.Text = strText;
		}

		/// <summary>
		/// No sender is stored here, so OnShown keeps the default position.
		/// </summary>
		public TextboxInputForm(string strText, string strCaption, ValidateInput delCheckInput)
		{
			_delCheckInput = delCheckInput;

			InitializeComponent();

			Text = strCaption;
			_textBox.Text = strText;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (_sender == null)
				return;

			var p = _sender.PointToScreen(Point.Empty);

			// The textbox's offset inside the form is subtracted from the sender's screen origin:
			// sender at (300,200), textbox at (110,140), form at (100,100) gives offset (10,40)
			// and moves the form to (290,160).
			var tp  = _textBox.PointToScreen(Point.Empty);
			var dlp = Location;

			Left = p.X - (tp.X - dlp.X);
			Top  = p.Y - (tp.Y - dlp.Y);
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					if (!AllowEmptyInput && string.IsNullOrEmpty(InputText))
						return;

					OnOKBtnClick(this, EventArgs.Empty);
					break;
				case Keys.Escape:
					DialogResult = DialogResult.Cancel;
					Close();
					break;
			}
		}

		private void OnOKBtnClick(object sender, EventArgs e)
		{
			if (_delCheckInput == null || 
				_delCheckInput != null && _delCheckInput.Invoke(this))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				// Rejected input is cleared so the user can retry without the dialog closing.
				_textBox.Text = "";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(TextboxInputForm));
			this._textBox = new System.Windows.Forms.TextBox();
			this._btnOK   = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _textBox
			// 
			resources.ApplyResources(this._textBox, "_textBox");
			this._textBox.Name = "_textBox";
			this._textBox.KeyDown += new KeyEventHandler(this.OnTextBoxKeyDown);
			// 
			// _btnOK
			// 
			resources.ApplyResources(this._btnOK, "_btnOK");
			this._btnOK.Name = "_btnOK";
			this._btnOK.UseVisualStyleBackColor = true;
			this._btnOK.Click += new EventHandler(this.OnOKBtnClick);
			// 
			// TextboxInputForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._textBox);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextboxInputForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
