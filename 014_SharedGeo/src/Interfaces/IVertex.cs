using System;

namespace Shared.Geo.Interfaces
{
    /// <summary>
    /// Ein geometrischer Punkt im R3
    /// </summary>
    public interface IVertex : IEquatable<IVertex>
    {
        /// <summary>
        /// X-Komponente im R3
        /// </summary>
        decimal X { get; set; }
        
        /// <summary>
        /// Y-Komponente im R3
        /// </summary>
        decimal Y { get; set; }
        
        /// <summary>
        /// Z-Komponente im R3
        /// </summary>
        decimal Z { get; set; }
        
        /// <summary>
        /// Redeclared so implementations provide value equality consistent with IEquatable; equal
        /// vertices must produce equal hash codes.
        /// </summary>
        bool Equals(object obj);
        int GetHashCode();

        /// <summary>
        /// Formats the coordinates using the given numeric format string.
        /// </summary>
        string ToString(string format);
    }
}
