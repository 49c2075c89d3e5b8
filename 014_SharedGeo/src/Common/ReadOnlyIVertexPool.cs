/*
 * Pools vertices by coordinate value, so equal positions share one immutable object. GetVertex
 * copies the input into a private read-only vertex and looks that copy up in a dictionary whose
 * key equality compares X, Y and Z. On a hit it returns the stored instance; on a miss it stores
 * the copy as both key and value and returns it. Returned vertices throw on any setter, so callers
 * cannot change an instance that other callers also hold.
 */
namespace Shared.Geo.Common
{
    using System;
    using System.Collections.Generic;
    using Shared.Core;
    using Shared.Geo.Interfaces;
    using System.Globalization;

    /// <summary>
    /// This tries to optimize the IVertex memory usage, that if a position
    /// is the same as another one, use the same memory...
    /// </summary>
    public class ReadOnlyIVertexPool
    {
        /// <summary>
        /// Snapshot of a vertex. Its hash and equality depend only on the three coordinates, which
        /// lets the dictionary match vertices by value.
        /// </summary>
        private class ReadOnlyVertex : IVertex, IEquatable<IVertex>
        {
            private decimal _x;
            private decimal _y;
            private decimal _z;

            public ReadOnlyVertex(IVertex v)
            {
                _x = v.X;
                _y = v.Y;
                _z = v.Z;
            }

            public override bool Equals(object obj)
            {
                // Any IVertex implementation can compare equal here, not only ReadOnlyVertex.
                if (!typeof(IVertex).IsAssignableFrom(obj.GetType()))
                {
                    return false;
                }

                return Equals((IVertex)obj);
            }

            public override int GetHashCode()
            {
                int hash = this.X.GetHashCode();
                // Combines the axis hashes with factor 29, so the same numbers on different axes,
                // such as (1,2,0) and (2,1,0), usually hash differently. Overflow wraps in the
                // default unchecked context.
                hash = 29 * hash + this.Y.GetHashCode();
                hash = 29 * hash + this.Z.GetHashCode();

                return hash;
            }

            /// <summary>
            /// Uses decimal equality, which ignores trailing zeros, so 1.0 and 1.00 count as the
            /// same position.
            /// </summary>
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

            public decimal X
            {
                get { return _x; }
                set
                {
                    // A pooled instance is a dictionary key and is shared by callers, so changing
                    // it would corrupt its hash slot and affect every holder.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    throw new NotSupportedException();
                }
            }

            public decimal Y
            {
                get { return _y; }
                set
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    throw new NotSupportedException();
                }
            }

            public decimal Z
            {
                get { return _z; }
                set
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    throw new NotSupportedException();
                }
            }

            public string ToString(string format)
            {
                return this.X.ToString(format, CultureInfo.InvariantCulture) +
                    "," + this.Y.ToString(format, CultureInfo.InvariantCulture) +
                    "," + this.Z.ToString(format, CultureInfo.InvariantCulture);
            }

            public override string ToString()
            {
                return ToString(false);
            }

            public string ToString(bool bChangeXY)
            {
                // Normalize removes trailing zeros, so 1.500 prints as 1.5. bChangeXY writes the
                // values in X, Z, Y order.
                if (!bChangeXY)
                    return this.X.Normalize().ToString(CultureInfo.InvariantCulture) +
                        "," + this.Y.Normalize().ToString(CultureInfo.InvariantCulture) +
                        "," + this.Z.Normalize().ToString(CultureInfo.InvariantCulture);
                else
                    return this.X.Normalize().ToString(CultureInfo.InvariantCulture) +
                        "," + this.Z.Normalize().ToString(CultureInfo.InvariantCulture) +
                        "," + this.Y.Normalize().ToString(CultureInfo.InvariantCulture);
            }
        }

        private readonly Dictionary<IVertex, ReadOnlyVertex> _dic;
        /// <summary>
        /// Incremented on every GetVertex call, for hits and misses alike.
        /// </summary>
        int _counter = 0;

        public ReadOnlyIVertexPool()
        {
            this._dic = new Dictionary<IVertex, ReadOnlyVertex>();
        }

        public IVertex GetVertex(IVertex v)
        {
            _counter++;

            // A copy is made on every call because it serves as the lookup key. It also fixes the
            // coordinates, so later edits to v do not reach the pool.
            ReadOnlyVertex newV = new ReadOnlyVertex(v);
            ReadOnlyVertex retV;
            if (_dic.TryGetValue(newV, out retV))
            {
                return retV;
            }

            _dic[newV] = newV;

            return newV;
        }
    };
}
