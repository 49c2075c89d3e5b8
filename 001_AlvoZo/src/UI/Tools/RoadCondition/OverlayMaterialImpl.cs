/*
 * Holds an overlay colour in memory only, with no database row or map feature behind it, so it can
 * stand for a material that is compared with or applied to overlays. Equality and hash both follow
 * the colour.
 */
namespace AlvoZo.UI.Tools.RoadCondition
{
    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class OverlayMaterialImpl : IOverlayMaterial, IEquatable<IOverlayMaterial>
    {
        private Color _color;

        public OverlayMaterialImpl(Color c)
        {
            this._color = c;
        }

        /// <summary>
        /// Keeps the RGB channels and replaces alpha: colour (255,10,20,30) with alpha 128 becomes
        /// (128,10,20,30).
        /// </summary>
        public OverlayMaterialImpl(Color c, int newOverlayAlpha)
        {
            this._color = Color.FromArgb(newOverlayAlpha, c.R, c.G, c.B);
        }

        /// <summary>
        /// The dictionary and reason are not used. Passing a dictionary only breaks into an
        /// attached debugger before the colour is stored.
        /// </summary>
        public void SetColor(Color c, Dictionary<int, string> updatedColors = null, string reason = null)
        {
            if ((updatedColors != null) && Debugger.IsAttached)
            {
                Debugger.Break();
            }
            this._color = c;
        }

        public Color Color
        {
            get
            {
                return this._color;
            }
        }

        public int Alpha
        {
            get
            {
                return this._color.A;
            }
            set
            {
                if (value != this._color.A)
                {
                    this._color = Color.FromArgb(value, this._color.R, this._color.G, this._color.B);
                }
            }
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as IOverlayMaterial);
        }

        public bool Equals(IOverlayMaterial other)
        {
            if (other == null)
            {
                return false;
            }
            // Any other IOverlayMaterial, an Overlay included, equals this one when Color.Equals
            // holds.
            return (!ReferenceEquals(this, other) ? other.Color.Equals(this._color) : true);
        }

        public override int GetHashCode()
        {
            return this.Color.GetHashCode();
        }
    }
}
