/*
 * Carries a color change from one value to another: the previous color plus the new color in both
 * ARGB and HSV form, all fixed at construction.
 */
namespace Shared.UI.Controls.ColorChooser
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;

    public class ColorChangedEventArgs : EventArgs
    {
        private Color oldColor;
        private ColorHandler.ARGB argb;
        private ColorHandler.HSV hsv;

        /// <summary>
        /// All three values are stored through private setters, so handlers can read the change but
        /// cannot alter it.
        /// </summary>
        public ColorChangedEventArgs(Color oldColor, ColorHandler.ARGB argb, ColorHandler.HSV HSV)
        {
            this.OldColor = oldColor;
            this.ARGB = argb;
            this.HSV = HSV;
        }

        public Color OldColor
        {
            get
            {
                return this.oldColor;
            }
            private set
            {
                this.oldColor = value;
            }
        }

        public ColorHandler.ARGB ARGB
        {
            get
            {
                return this.argb;
            }
            private set
            {
                this.argb = value;
            }
        }

        public ColorHandler.HSV HSV
        {
            get
            {
                return this.hsv;
            }
            private set
            {
                this.hsv = value;
            }
        }
    }
}
