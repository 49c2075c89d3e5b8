/*
 * Couples a DevExpress track bar, a picture strip and a text box so that each shows one value. The
 * constructor paints a one-pixel-high bitmap in four colour bands, split at the border values, and
 * hooks the controls' events. Clicks and slider moves write the scaled value into the text box in
 * F3 invariant format. Text edits are parsed back into a clamped track position. The shared
 * _bModifying flag stops each handler's change from re-triggering the other handler.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AlvoZo.UI.Tools.RoadCondition
{
    public class ColorHintTrackbar : IDisposable
    {
        /// <summary>
        /// Upper pixel column of each colour band; the last entry is also the bitmap's right edge.
        /// </summary>
        private readonly int[] _borders;
        private readonly int _bordersTotal;
        private readonly int _boxFactor;
        private readonly int _boxOffset;
        private readonly Color[] _colors;
        private readonly PictureEdit _picbox;
        private readonly TextEdit _textbox;
        private readonly TrackBarControl _track;
        /// <summary>
        /// Set while a handler writes to the other control, so the echoed event returns early.
        /// </summary>
        private bool _bModifying;
        private readonly double _TrackFac;
        private double _ValueFac;

        public ColorHintTrackbar(TrackBarControl track, PictureEdit picbox, TextEdit box, int[] borders, double facValue = 1)
            : this(track, picbox, box, 1, 0, borders, facValue)
        {
        }

        private double TrackValue
        {
            // Track steps times _TrackFac, rounded; e.g. with total 100 on a 0..50 track,
            // _TrackFac is 2 and step 18 reads 36.
            get => (int) Math.Round((double) _track.Value*_TrackFac);
            set
            {
                // Reverses the getter and clamps; with _ValueFac 1 and _TrackFac 2, setting 36
                // gives step 18, and 500 clamps to Maximum.
                int temp = Math.Max(_track.Properties.Minimum, Math.Min(_track.Properties.Maximum, (int) Math.Round(_ValueFac*value/_TrackFac)));
                _track.Value = temp;
            }
        }

        public ColorHintTrackbar(TrackBarControl track, PictureEdit picbox, TextEdit box, int boxFactor, int offset, int[] borders,
            double facValue)
        {
            _colors = new[] {Color.DodgerBlue, Color.YellowGreen, Color.Yellow, Color.Red};

            // Three borders get 100 appended, so {20,50,80} paints 0-20 blue, 21-50 yellow-green,
            // 51-80 yellow and 81-100 red on a 101-pixel strip.
            if (borders.Length == 3)
                borders = new[] {borders[0], borders[1], borders[2], 100};

            _track = track;
            _picbox = picbox;
            _textbox = box;
            _boxFactor = boxFactor;
            _boxOffset = offset;
            _ValueFac = facValue;

            _borders = borders;
            _bordersTotal = _borders[_borders.Length - 1];
            _TrackFac = (double) _bordersTotal/(track.Properties.Maximum - track.Properties.Minimum);
            Bitmap image = new Bitmap(_bordersTotal + 1, 1);

            int x = 0, i = 0;
            while (i < 3)
            {
                // Each inner loop paints up to and including its border, so every column is filled
                // exactly once.
                while (x <= borders[i])
                {
                    image.SetPixel(x, 0, _colors[i]);
                    x++;
                }
                i++;
            }

            while (x < image.Width)
                image.SetPixel(x++, 0, _colors[3]);

            picbox.Image = image;

            _textbox.TextChanged += TextboxOnTextChanged;
            track.MouseDown += TrackOnClick;
            _picbox.MouseDown += TrackOnClick;
            track.ValueChanged += TrackOnScroll;
        }

        private void TrackOnClick(object sender, EventArgs eventArgs)
        {
            Control s = (Control) sender;
            var mouseArgs = eventArgs as System.Windows.Forms.MouseEventArgs;

            // Clicks on the track skip a 10-pixel margin; the picture strip maps its full width,
            // e.g. X 100 of 200 on a 50-step range gives 25.
            int offset = sender == _track ? 10 : 0;

            double pos = Math.Max(0, mouseArgs.X - offset) /(double) (s.Width - offset) * (_track.Properties.Maximum - _track.Properties.Minimum);
            int value = Convert.ToInt32(Math.Round(pos));

            _bModifying = true;
            // A click on the track leaves the value alone while the text box is empty; picture
            // clicks always move it.
            if (!String.IsNullOrEmpty(_textbox.Text) || !(sender is TrackBarControl))
                _track.Value = value;

            // TrackValue is a double, so a box factor above 1 keeps the fraction.
            double temp = _boxOffset + TrackValue/_boxFactor;
            temp /= _ValueFac;
            _textbox.Text = temp.ToString("F3", CultureInfo.InvariantCulture);
            _bModifying = false;
            _track.Focus();
        }

        private void TextboxOnTextChanged(object sender, EventArgs eventArgs)
        {
            if (_bModifying)
                return;

            _bModifying = true;
            double temp = _track.Properties.Minimum;
            // Commas become dots so both decimal separators parse. On failure TryParse leaves 0,
            // so the else branch moves the track to the clamped step for 0.
            if (double.TryParse(_textbox.Text.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
            {
                temp = (temp - _boxOffset)*_boxFactor;
                if (sender is TextEdit)
                    temp *= 1d;
                else
                    temp *= _ValueFac;
                TrackValue = temp;

                // Text beyond the range is replaced by the clamped value, in the F3 format
                // the track handler uses.
                double steps = Math.Round(_ValueFac*temp/_TrackFac);
                if (steps > _track.Properties.Maximum || steps < _track.Properties.Minimum)
                    _textbox.Text = ((_boxOffset + TrackValue/_boxFactor)/_ValueFac).ToString("F3", CultureInfo.InvariantCulture);
                else if (_textbox.Text.Contains("."))
                    _textbox.Text = _textbox.Text.Replace(',', '.');
            }
            else TrackValue = temp;

            _bModifying = false;
        }

        private void TrackOnScroll(object sender, EventArgs eventArgs)
        {
            if (_bModifying)
                return;

            _bModifying = true;
            double temp = _boxOffset + TrackValue/_boxFactor;
            temp /= _ValueFac;
            _textbox.Text = temp.ToString("F3", CultureInfo.InvariantCulture);
            _bModifying = false;
        }

        /// <summary>
        /// Frees only the generated bitmap; the event handlers stay attached to the controls.
        /// </summary>
        public void Dispose()
        {
            if (_picbox.Image != null)
            {
                _picbox.Image.Dispose();
                _picbox.Image = null;
            }
        }
    }
}
