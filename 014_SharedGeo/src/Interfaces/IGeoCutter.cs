using System;
using System.Collections.Generic;
using Shared.Core.Common;

namespace Shared.Geo.Interfaces
{
    /// <summary>
    /// Ein Interface wo man immer geotiffs zu schneiden einspeisen kann
    /// </summary>
    public interface IGeoCutter: IDisposable
    {
        /// <summary>
        /// Man muss das GeoCutter-Objekt initialisieren, das passiert genau einmal
        /// </summary>
        void Init(IList<Pair<string>> files);

        void Clear();

        /// <summary>
        /// Returns false when no image is created; width and height give the written image size.
        /// </summary>
        bool CreateGeoImage(IGeoBox box, bool Z_is_Up, string filename, out int width, out int height);

        /// <summary>
        /// Bestimmt die Auflösung. Dient zum einen dazu, um wieviel Zehntel Grad es sich handelt
        /// und zudem heuristisch für den DDS-Codec 
        /// </summary>
        void SetResolution(decimal res);

        /// <summary>
        /// Returns the value last passed to SetResolution.
        /// </summary>
        decimal GetResolution();
    }

    /// <summary>
    /// Axis-aligned box given by two opposite corners.
    /// </summary>
    public interface IGeoBox
    {
        IVertex LowerLeft { get; set; }
        IVertex UpperRight { get; set; }
    }
}
