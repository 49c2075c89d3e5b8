using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Applications
{
    /// <summary>
    /// Holds the data for an obfuscation object. This can be used to specify parameters for obfuscations, like rectangles or circles for example.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(GenericTypeConverter<Obfuscation>))]
    public class Obfuscation
    {
        //--------------------
        // constructor
        //--------------------
        #region Obfuscation()

        /// <summary>
        /// Constructor, the origin is set to user.
        /// </summary>
        public Obfuscation()
        {
            // The default constructor is the one an XML deserializer calls, so a loaded object
            // starts as User origin and fully opaque until the stored values overwrite them.
            Origin = Origin.User;
            // Alpha starts at 255 because an unset int would be 0, and GetColor would then return
            // a fully transparent colour for any object whose stored data lacks an alpha value.
            ColorA = 255;
        }

        #endregion // Obfuscation()

        #region Obfuscation(Origin origin)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="origin">the origin information</param>
        public Obfuscation(Origin origin)
        {
            // The caller picks the origin, but the colour still starts opaque, matching the
            // default constructor.
            Origin = origin;
            ColorA = 255;
        }

        #endregion // Obfuscation(Origin origin)

        #region Attributes

        /// <summary>
        /// Default value of logical object.
        /// </summary>
        public static string REMOVED = "REMOVED";

        /// <summary>
        /// Default value of logical object.
        /// </summary>
        public static string VALIDATED = "VALIDATED";

        /// <summary>
        /// The origin
        /// </summary>
        private Origin origin;

        /// <summary>
        /// The type
        /// </summary>
        private ObfuscationType type;

        /// <summary>
        /// The geometry type
        /// </summary>
        private GeometryType geometryType;

        /// <summary>
        /// The polygon
        /// </summary>
        private List<int[]> polygon;

        /// <summary>
        /// The center x
        /// </summary>
        private int centerX;

        /// <summary>
        /// The center y
        /// </summary>
        private int centerY;

        /// <summary>
        /// The radius x
        /// </summary>
        private float radiusX;

        /// <summary>
        /// The radius y
        /// </summary>
        private float radiusY;

        /// <summary>
        /// The radius x tight
        /// </summary>
        private float radiusXTight;

        /// <summary>
        /// The radius y tight
        /// </summary>
        private float radiusYTight;

        /// <summary>
        /// The color r
        /// </summary>
        private int colorR;

        /// <summary>
        /// The color g
        /// </summary>
        private int colorG;

        /// <summary>
        /// The color b
        /// </summary>
        private int colorB;

        /// <summary>
        /// The color a
        /// </summary>
        private int colorA;

        /// <summary>
        /// The name
        /// </summary>
        private string name;

        /// <summary>
        /// The original file name
        /// </summary>
        private string originalFileName;

        /// <summary>
        /// Gets or sets the origin of the obfuscation.
        /// </summary>
        /// <value>The origin.</value>
        public Origin Origin { get => origin; set => origin = value; }

        /// <summary>
        /// Gets or sets the type of the obfuscation. Ex. circle, rect...
        /// </summary>
        /// <value>The type.</value>
        /// <remarks>Obsolete, use GeometryType instead.</remarks>
        public ObfuscationType Type { get => type; set => type = value; }

        /// <summary>
        /// Gets or sets the type of the geometry. (Circle, Rect...)
        /// </summary>
        /// <value>The type of the geometry.</value>
        public GeometryType GeometryType { get => geometryType; set => geometryType = value; }

        /// <summary>
        /// Gets or sets the polygon.
        /// </summary>
        /// <value>The polygon.</value>
        public List<int[]> Polygon { get => polygon; set => polygon = value; }

        /// <summary>
        /// Gets or sets the center x of the obfuscation.
        /// </summary>
        /// <value>The center x.</value>
        public int CenterX { get => centerX; set => centerX = value; }

        /// <summary>
        /// Gets or sets the center y of the obfuscation.
        /// </summary>
        /// <value>The center y.</value>
        public int CenterY { get => centerY; set => centerY = value; }

        /// <summary>
        /// Gets or sets the radius x of the obfuscation.
        /// </summary>
        /// <value>The radius x.</value>
        public float RadiusX { get => radiusX; set => radiusX = value; }

        /// <summary>
        /// Gets or sets the radius y of the obfuscation.
        /// </summary>
        /// <value>The radius y.</value>
        public float RadiusY { get => radiusY; set => radiusY = value; }

        /// <summary>
        /// Gets or sets the radius x tight of the obfuscation.
        /// </summary>
        /// <value>The radius x tight.</value>
        public float RadiusX_tight { get => radiusXTight; set => radiusXTight = value; }

        /// <summary>
        /// Gets or sets the radius y tight of the obfuscation.
        /// </summary>
        /// <value>The radius y tight.</value>
        public float RadiusY_tight { get => radiusYTight; set => radiusYTight = value; }

        /// <summary>
        /// Gets or sets the color r.
        /// </summary>
        /// <value>The color r.</value>
        public int ColorR { get => colorR; set => colorR = value; }

        /// <summary>
        /// Gets or sets the color g.
        /// </summary>
        /// <value>The color g.</value>
        public int ColorG { get => colorG; set => colorG = value; }

        /// <summary>
        /// Gets or sets the color b.
        /// </summary>
        /// <value>The color b.</value>
        public int ColorB { get => colorB; set => colorB = value; }

        /// <summary>
        /// Gets or sets the color a.
        /// </summary>
        /// <value>The color a.</value>
        public int ColorA { get => colorA; set => colorA = value; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Gets or sets the original name of the file.
        /// </summary>
        /// <value>The name of the original file.</value>
        [XmlIgnore]
        public string OriginalFileName { get => originalFileName; set => originalFileName = value; }

        #endregion // Attributes

        #region ToString()

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return this.Origin + " Obfuscation: " + Name;
        }

        #endregion // ToString()

        #region Operators
        /// <summary>
        /// Determines whether the specified <see cref="Obfuscation"/> is equal to this instance.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns><c>true</c> if the specified <see cref="Obfuscation"/> is equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(Obfuscation left, Obfuscation right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Obfuscation" /> is equal to this instance.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns><c>true</c> if the specified <see cref="Obfuscation" /> is equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(Obfuscation left, Obfuscation right) => !object.Equals(left, right);
        #endregion // Operators

        #region GetColor(bool bIgnoreAlpha = false)
        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <param name="bIgnoreAlpha">if set to <c>true</c> the alpha value is ignored.</param>
        /// <returns>the color of this obfuscation object</returns>
        public Color GetColor(bool bIgnoreAlpha = false)
        {
            // Color.FromArgb throws ArgumentException when any component is outside 0 to 255, and
            // the int colour properties do not enforce that range.
            if (bIgnoreAlpha)
            {
                // The three-argument overload makes the colour opaque, so ColorA is ignored even
                // when it holds an out-of-range value.
                return Color.FromArgb(ColorR, ColorG, ColorB);
            }
            return Color.FromArgb(ColorA, ColorR, ColorG, ColorB);
        }
        #endregion // GetColor()

        #region Clone()
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public Obfuscation Clone()
        {
            // This is a shallow copy: the clone and the original share the same Polygon list and
            // its int arrays, so a point edited through one is seen by the other.
            return (Obfuscation)MemberwiseClone();
        }
        #endregion // Clone()

        #region Equals(object obj)
        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Obfuscation);
        }

        #endregion // Equals(object obj)

        #region Equals(Obfuscation other)
        /// <summary>
        /// Determines whether the specified <see cref="Obfuscation"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Obfuscation"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Obfuscation"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Obfuscation other)
        {
            // The plain comparison includes Name, so two shapes that are identical except for
            // their name are unequal here.
            return Equals(other, true);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Obfuscation"/>, is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="bEqualsName">if set to <c>true</c> [b equals name].</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Obfuscation"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Obfuscation other, bool bEqualsName)
        {
            // The cast to object is required. Writing other == null would call the overloaded ==
            // operator, which calls Equals again and recurses.
            if ((object)other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Polygon, RadiusX_tight, RadiusY_tight and OriginalFileName take no part in equality.
            // Two polygons with different points but the same other fields compare equal. Radii
            // use float.Equals, so NaN equals NaN here, and a tiny difference makes two shapes
            // unequal.
            if (Equals(other.Type, Type) && Equals(other.GeometryType, GeometryType)
                    && other.CenterX == CenterX && other.CenterY == CenterY
                    && other.RadiusX.Equals(RadiusX) && other.RadiusY.Equals(RadiusY)
                    && other.ColorR == ColorR && other.ColorG == ColorG && other.ColorB == ColorB && other.ColorA == ColorA
                    && (!bEqualsName || Equals(other.Name, Name))
                    && other.Origin == Origin)
                return true;

            // Any single differing field, or a different name when bEqualsName is true, ends up
            // here.
            return false;
        }
        #endregion // Equals(Obfuscation other)

        #region GetHashCode()
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing, even if the
            // project turns on overflow checking.
            unchecked
            {
                // GetHashCode uses the same fields as Equals with a name, so equal objects hash
                // alike. Objects that are equal only when names are ignored, through Equals(other,
                // false), may still hash differently.
                var hashCode = Type.GetHashCode();
                hashCode = (hashCode * 397) ^ GeometryType.GetHashCode();
                hashCode = (hashCode * 397) ^ CenterX;
                hashCode = (hashCode * 397) ^ CenterY;
                hashCode = (hashCode * 397) ^ RadiusX.GetHashCode();
                hashCode = (hashCode * 397) ^ RadiusY.GetHashCode();
                hashCode = (hashCode * 397) ^ ColorR;
                hashCode = (hashCode * 397) ^ ColorG;
                hashCode = (hashCode * 397) ^ ColorB;
                hashCode = (hashCode * 397) ^ ColorA;
                // A null Name adds 0, which matches Equals treating two null names as equal.
                hashCode = (hashCode * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                // These fields are mutable, so an object whose shape, colour or name changes after
                // it is placed in a hash set or used as a dictionary key can no longer be found
                // there.
                hashCode = (hashCode * 397) ^ (int)Origin;
                return hashCode;
            }
        }
        #endregion // GetHashCode()
    }
}
