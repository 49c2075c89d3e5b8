/*
 * Draws a vertical colour legend whose hue cycles once every RepetitionInterval units across the
 * range from MinHeight to MaxHeight. OnPaint renders the gradient once into a cached 50×400 bitmap
 * through HslToRgb, then stretches that bitmap over the whole control on each paint. The cached
 * bitmap is shared state. Changes to MinHeight or MaxHeight discard it through ResetBuffer.
 * Changes to the interval or to Enabled are caught in OnPaint by comparing them with the values
 * saved at the last rebuild.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Shared.UI.Controls
{
    /// <summary>
    /// Legende zum hsl-Farbverlauf
    /// </summary>
    public class HslGradienLegend : XtraUserControl
    {
        // Minimum und Maximumwert der Legende
        private float _fMinHeight;
        private float _fMaxHeight;
        // Wiederholungsintervall im Farbverlauf
        private float _fRepetitionInterval;

        // Bildspeicher für die Legende
        private Bitmap _bmpBuffered;

        // Zuletzt verwendeter Wiederholungsintervall und Enabled-Zustand
        private float _fLastInterval;
        /// <summary>
        /// Together with _fLastInterval, this records what the cached bitmap was built with, so
        /// OnPaint can tell when the cache is stale.
        /// </summary>
        private bool _bLastState;

        private IContainer components;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public HslGradienLegend()
        {
            InitializeComponent();

            _bmpBuffered = null;
            _fLastInterval = 0f;
            _bLastState = false;
            _fRepetitionInterval = 10.0f;
            // Per Defaultwerte setzen
            _fMinHeight = 0.0f;
            _fMaxHeight = 100.0f;
        }

        /// <summary>
        /// Wiederholungsintervall im Farbverlauf
        /// </summary>
        public float RepetitionInterval
        {
            get { return _fRepetitionInterval; }
            set
            {
                // This setter only invalidates and does not call ResetBuffer, because OnPaint
                // detects the new interval itself by comparing it with _fLastInterval.
                if (Math.Abs(_fRepetitionInterval - value) > float.Epsilon)
                {
                    _fRepetitionInterval = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Minimumwert
        /// </summary>
        public float MinHeight
        {
            get { return _fMinHeight; }
            set
            {
                // OnPaint does not track the range, so the buffer has to be discarded here;
                // otherwise the old gradient would keep being drawn.
                if (Math.Abs(_fMinHeight - value) > float.Epsilon)
                {
                    _fMinHeight = value;
                    ResetBuffer();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Maximumwert
        /// </summary>
        public float MaxHeight
        {
            get { return _fMaxHeight; }
            set
            {
                if (Math.Abs(_fMaxHeight - value) > float.Epsilon)
                {
                    _fMaxHeight = value;
                    ResetBuffer();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Verwirft den Bildspeicher, damit die Legende neu aufgebaut wird
        /// </summary>
        private void ResetBuffer()
        {
            if (_bmpBuffered != null)
            {
                _bmpBuffered.Dispose();
                _bmpBuffered = null;
            }
        }

        /// <summary>
        /// Neu malen
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            Invalidate();
        }

        /// <summary>
        /// Neu malen
        /// </summary>
        /// <param name="e">Eventargs</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The bitmap is stretched to Width and Height, so a resize needs only a repaint and no
            // rebuild.
            Invalidate();
        }

        /// <summary>
        /// Zeichnet die Legende
        /// </summary>
        /// <param name="e">Eventargs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                // Legende wurde nicht gesetzt
                if (MinHeight >= MaxHeight || RepetitionInterval <= 0.0f)
                {
                    return;
                }

                // hat sich der Wiederholungsintervall oder der Zustand der Enabled-Eigenschaft geändert
                if (Math.Abs(_fLastInterval - RepetitionInterval) > float.Epsilon ||
                    _bLastState != Enabled)
                {
                    if (_bmpBuffered != null)
                    {
                        _bmpBuffered.Dispose();
                        _bmpBuffered = null;
                    }
                }

                // ist der Bildspeicher leer, bauen wir die Legende neu auf
                if (_bmpBuffered == null)
                {
                    // The fixed 400 rows set the resolution: each row covers (MaxHeight -
                    // MinHeight) / 400 units, whatever the control's size.
                    _bmpBuffered = new Bitmap(50, 400);

                    // Rows are filled from the bottom up, and the bottom row 399 corresponds to
                    // MinHeight.
                    for (int iCnt = _bmpBuffered.Height - 1; iCnt >= 0; iCnt--)
                    {
                        // This gives the row's offset above MinHeight. Example: a range of 100, an
                        // interval of 10 and iCnt 189 give 0.25 × 210 = 52.5; modulo 10 gives 2.5,
                        // and dividing by 10 gives hue 0.25.
                        float fHeight = ((MaxHeight - MinHeight) / 400.0f) * (_bmpBuffered.Height - (iCnt + 1));
                        fHeight %= RepetitionInterval;

                        fHeight /= RepetitionInterval;

                        // Full saturation with half lightness yields pure, fully saturated hues.
                        Color colorNull = HslToRgb(fHeight, 1.0d, 0.5d);

                        for (int iCntWidth = 0; iCntWidth < _bmpBuffered.Width; iCntWidth++)
                        {
                            _bmpBuffered.SetPixel(iCntWidth, iCnt, colorNull);
                        }
                    }
                    // These values are saved only after a successful rebuild, so the comparison
                    // above treats the cache as current from here on.
                    _fLastInterval = RepetitionInterval;
                    _bLastState = Enabled;
                }

                // Bild zeichnen
                using (SolidBrush solidBackground = new SolidBrush(Color.White))
                {
                    // White is painted first so that any transparent area of the stretched bitmap
                    // shows white.
                    e.Graphics.FillRectangle(solidBackground, new Rectangle(0, 0, Width, Height));
                    e.Graphics.DrawImage(_bmpBuffered, new Rectangle(0, 0, Width, Height));
                }
            }
            catch (Exception)
            {
                // Exceptions during painting are swallowed; if a debugger is attached, execution
                // breaks here.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Erzeugt Rot-Grün-Blau Farbe aus Farbton-Sättigung-Helligkeit
        /// </summary>
        /// <param name="dH">Farbton</param>
        /// <param name="dSl">Sättigung</param>
        /// <param name="dL">Helligkeit</param>
        /// <returns>Rot-Grün-Blau Farbe</returns>
        private Color HslToRgb(double dH, double dSl, double dL)
        {
            double dR = dL;
            double dG = dL;
            double dB = dL;

            // dV is the largest channel value. With the arguments used here (S 1, L 0.5) it is 1,
            // and dM below is 0.
            double dV = (dL <= 0.5) ? (dL * (1.0 + dSl)) : (dL + dSl - dL * dSl);

            if (dV > 0)
            {
                var dM = dL + dL - dV;
                var dSv = (dV - dM) / dV;
                dH *= 6.0;
                // The hue is split into one of six sectors of the colour circle plus a fractional
                // position inside that sector. A sector outside 0–5, for example a hue of exactly
                // 1, matches no case and leaves all three channels at the grey value dL.
                int iSector = (int)dH;
                var dFract = dH - iSector;

                var dVsf = dV * dSv * dFract;
                var dMid1 = dM + dVsf;
                var dMid2 = dV - dVsf;

                // Example: hue 0.25 gives dH 1.5, so sector 1 with fraction 0.5. The result is R =
                // dMid2 = 0.5, G = dV = 1 and B = dM = 0.
                switch (iSector)
                {
                    case 0:
                        dR = dV;
                        dG = dMid1;
                        dB = dM;
                        break;
                    case 1:
                        dR = dMid2;
                        dG = dV;
                        dB = dM;
                        break;
                    case 2:
                        dR = dM;
                        dG = dV;
                        dB = dMid1;
                        break;
                    case 3:
                        dR = dM;
                        dG = dMid2;
                        dB = dV;
                        break;
                    case 4:
                        dR = dMid1;
                        dG = dM;
                        dB = dV;
                        break;
                    case 5:
                        dR = dV;
                        dG = dM;
                        dB = dMid2;
                        break;
                }
            }

            // Channels are scaled to 0–255 and halved when the control is disabled.
            // Convert.ToInt32 rounds halves to even, so 0.5 × 255 = 127.5 becomes 128.
            return Color.FromArgb(Convert.ToInt32(dR * 255.0d * (Enabled ? 1.0d : 0.5d)), 
                                  Convert.ToInt32(dG * 255.0d * (Enabled ? 1.0d : 0.5d)), 
                                  Convert.ToInt32(dB * 255.0d * (Enabled ? 1.0d : 0.5d)));
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here, and only when called from Dispose
            // rather than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This setup only creates the components container and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
