/*
 * Edits a decimal offset of three values. The constructor fills three text boxes from the given
 * vertex, and the OK handler parses them back into OffsetX, OffsetY and OffsetZ, which the caller
 * reads after the dialog closes. Invalid input keeps the dialog open, and Cancel leaves the
 * properties at their starting values.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Shared.Geo.Interfaces;

namespace AlvoZo.PANOProcess.UI.User
{
	/// <summary>
	/// Dialog for the coordinate offset that is added to every point of one input source (written
	/// from its caller, the sources grid of the new task wizard). Cancel keeps the given offset.
	/// </summary>
	public class SourceOffsetForm : Form
	{
		#region Fields

		private readonly TextBox _textX;
		private readonly TextBox _textY;
		private readonly TextBox _textZ;

		#endregion

		#region Constructors

		public SourceOffsetForm(IVertex offset)
		{
			// A null offset starts all three values at zero.
			OffsetX = offset != null ? offset.X : 0;
			OffsetY = offset != null ? offset.Y : 0;
			OffsetZ = offset != null ? offset.Z : 0;

			Text = "Offset";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(260, 140);

			// The rows are 30 pixels apart (tops 10, 40 and 70), and the buttons start below them
			// at 105.
			_textX = AddRow("X:", OffsetX, 10);
			_textY = AddRow("Y:", OffsetY, 40);
			_textZ = AddRow("Z:", OffsetZ, 70);

			var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 90, Top = 105, Width = 75 };
			var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 175, Top = 105, Width = 75 };
			// The button sets the form's DialogResult to OK before Click runs, so OnOkClick can
			// still stop the dialog from closing.
			btnOk.Click += OnOkClick;
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		#endregion

		#region Properties

		public decimal OffsetX { get; private set; }
		public decimal OffsetY { get; private set; }
		public decimal OffsetZ { get; private set; }

		#endregion

		#region Methods

		private TextBox AddRow(string strLabel, decimal value, int iTop)
		{
			Controls.Add(new Label { Text = strLabel, Left = 10, Top = iTop + 3, Width = 30 });
			// The value is written with the invariant culture, the same culture OnOkClick reads it
			// back with, so the decimal separator is a point, as in 0.25.
			var text = new TextBox { Left = 45, Top = iTop, Width = 205, Text = value.ToString(CultureInfo.InvariantCulture) };
			Controls.Add(text);
			return text;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			decimal x, y, z;
			// All three texts must parse before any property changes, so a failed entry never
			// leaves the offset half updated.
			if (!decimal.TryParse(_textX.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out x) ||
			    !decimal.TryParse(_textY.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out y) ||
			    !decimal.TryParse(_textZ.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out z))
			{
				MessageBox.Show(this, "Please enter numbers.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Setting DialogResult back to None keeps the dialog open so the input can be
				// corrected.
				DialogResult = DialogResult.None;
				return;
			}
			OffsetX = x;
			OffsetY = y;
			OffsetZ = z;
		}

		#endregion
	}
}
