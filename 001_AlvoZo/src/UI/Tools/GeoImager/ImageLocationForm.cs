/*
 * A dialog that shows a point's X, Y and Z as invariant-culture text. On OK it parses them into a
 * new point with the same SRID and closes. Cancel leaves Position as it was given.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetTopologySuite.Geometries;
using AlvoZo.Properties;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.GeoImager
{
    /// <summary>
    /// Places a photo: shows its position (model coordinates) to be edited; Position holds the
    /// new one once the dialog ends with OK.
    /// </summary>
    public class ImageLocationForm : TemplateDialogForm
    {
        #region Controls

        private TextEdit _textX;

        private TextEdit _textY;

        private TextEdit _textZ;

        private SimpleButton _btnOk;

        private SimpleButton _btnCancel;

        #endregion

        public ImageLocationForm(IPoint posGeo)
        {
            InitializeComponent();

            // Position starts as the given point, so Cancel leaves it unchanged and OK can copy
            // its SRID.
            Position = posGeo;
            _textX.Text = posGeo.X.ToString(CultureInfo.InvariantCulture);
            _textY.Text = posGeo.Y.ToString(CultureInfo.InvariantCulture);
            // A 2D point (Z is NaN) is shown as "0", so OK then yields a 3D point at Z 0.
            _textZ.Text = double.IsNaN(posGeo.Z) ? "0" : posGeo.Z.ToString(CultureInfo.InvariantCulture);
        }

        #region Properties

        /// <summary>
        /// The photo's position, in the SRID of the one given.
        /// </summary>
        public IPoint Position { get; private set; }

        #endregion

        #region Event handlers

        private void OnOkBtnClick(object sender, EventArgs e)
        {
            double dX, dY, dZ;
            // Invariant culture with Float style accepts "12.5" and rejects "12,5". Any failed
            // field shows a warning and keeps the dialog open.
            if (!double.TryParse(_textX.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dX) ||
                !double.TryParse(_textY.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dY) ||
                !double.TryParse(_textZ.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dZ))
            {
                TemplateMessageBox.ShowDialog(this, Resources.strInputError, Resources.strInputError, System.Drawing.SystemIcons.Warning);
                return;
            }

            // A new point replaces Position; the point passed to the constructor is not changed.
            Point position = new Point(new CoordinateZ(dX, dY, dZ));
            position.SRID = Position.SRID;
            Position = position;
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        #endregion

        private void InitializeComponent()
        {
            _textX = new TextEdit { Dock = DockStyle.Top };
            _textY = new TextEdit { Dock = DockStyle.Top };
            _textZ = new TextEdit { Dock = DockStyle.Top };
            _btnOk = new SimpleButton { Dock = DockStyle.Bottom, Text = "OK" };
            _btnCancel = new SimpleButton { Dock = DockStyle.Bottom, Text = Resources.strCancel, DialogResult = DialogResult.Cancel };
            _btnOk.Click += OnOkBtnClick;

            Controls.Add(_textZ);
            Controls.Add(_textY);
            Controls.Add(_textX);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            Text = Resources.strImageLocationCaption;
            Name = "ImageLocationForm";
        }
    }
}
