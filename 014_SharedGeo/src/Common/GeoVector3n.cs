/*
 * Stores a position in decimal coordinates together with an optional normal vector. Constructors
 * that take a normal build a new GeoVector3 for it rather than keeping the caller's instance, and
 * the float constructor converts each component to decimal. Equality and the hash code look at X,
 * Y and Z only, so two values at the same point with different normals compare equal and hash
 * alike. ToString writes invariant-culture numbers and appends the normal when one is set.
 */
using System;
using System.Globalization;
using Shared.Geo.Interfaces;

namespace Shared.Geo.Common
{
    [Serializable]
    public struct GeoVector3n : IVertexWithNormal
    {
        #region Properties

        private decimal m_X;
        private decimal m_Y;
        private decimal m_Z;
        private IVertex m_Normal;


        public System.Decimal X
        {
            get
            {
                return this.m_X;
            }
            set
            {
                this.m_X = value;
            }
        }

        public System.Decimal Y
        {
            get
            {
                return this.m_Y;
            }
            set
            {
                this.m_Y = value;
            }
        }

        public System.Decimal Z
        {
            get
            {
                return this.m_Z;
            }
            set
            {
                this.m_Z = value;
            }
        }

        public IVertex Normal
        {
            get
            {
                return this.m_Normal;
            }
            set
            {
                this.m_Normal = value;
            }
        }
        #endregion

        public GeoVector3n(IVertex copyV, IVertex copyN)
        {
            // A struct constructor must have every field assigned before it may call the property
            // setters, so the value is cleared first. Any field not set below stays zero or null.
            this = default(GeoVector3n);
            this.X = copyV.X;
            this.Y = copyV.Y;
            this.Z = copyV.Z;
            // copyN must be non-null here; the IVertexWithNormal overload below accepts a null
            // normal and keeps it null.
            this.Normal = new GeoVector3(copyN.X, copyN.Y, copyN.Z);
        }

        public GeoVector3n(IVertexWithNormal copy)
        {
            this = default(GeoVector3n);
            this.X = copy.X;
            this.Y = copy.Y;
            this.Z = copy.Z;
            this.Normal = copy.Normal == null ? null : new GeoVector3(copy.Normal);
        }

        /// <summary>
        /// This overload leaves Normal null; ToString then prints the position alone.
        /// </summary>
        public GeoVector3n(decimal x, decimal y, decimal z)
        {
            this = default(GeoVector3n);
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public GeoVector3n(decimal x, decimal y, decimal z, decimal nx, decimal ny, decimal nz)
        {
            this = default(GeoVector3n);
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.Normal = new GeoVector3(nx, ny, nz);
        }

        public GeoVector3n(float x, float y, float z, float nx, float ny, float nz)
        {
            this = default(GeoVector3n);
            // An explicit float-to-decimal cast throws OverflowException for NaN, for infinity or
            // for a magnitude beyond the range of decimal.
            this.X = (decimal)x;
            this.Y = (decimal)y;
            this.Z = (decimal)z;
            this.Normal = new GeoVector3(nx, ny, nz);
        }

        public override bool Equals(object obj)
        {
            // Only a boxed GeoVector3n matches. The comparison then runs through Equals(IVertex),
            // so the normal takes no part in it.
            return obj is GeoVector3n &&
                   this.Equals((IVertexWithNormal)obj);
        }

        public override int GetHashCode()
        {
            // Combines the three coordinates with factor 29 and leaves the normal out, which keeps
            // the hash consistent with Equals.
            int hash = this.X.GetHashCode();
            hash = 29 * hash + this.Y.GetHashCode();
            hash = 29 * hash + this.Z.GetHashCode();
            return hash;
        }

        public bool Equals(IVertex vertex)
        {
            if (this.X != vertex.X)
            {
                return false;
            }
            if (this.Y != vertex.Y)
            {
                return false;
            }
            if (this.Z != vertex.Z)
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            // Position (1, 2, 3) with normal (0, 0, 1) prints as "{ 1 | 2 | 3 } { 0 | 0 | 1 }".
            return "{ " + this.X.ToString(CultureInfo.InvariantCulture) + " | " + this.Y.ToString(CultureInfo.InvariantCulture) + " | " + this.Z.ToString(CultureInfo.InvariantCulture) + " }" + (this.Normal == null ? "" : " { " + this.Normal.X.ToString(CultureInfo.InvariantCulture) + " | " + this.Normal.Y.ToString(CultureInfo.InvariantCulture) + " | " + this.Normal.Z.ToString(CultureInfo.InvariantCulture) + " }");
        }

        public string ToString(string format)
        {
            // The format argument is ignored, and the invariant-culture text from ToString() is
            // returned.
            return this.ToString();
        }
    }
}
