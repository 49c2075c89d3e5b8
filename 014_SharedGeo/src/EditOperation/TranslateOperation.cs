/*
 * Moves every coordinate of a geometry by one fixed offset: Edit passes each coordinate through
 * Translate with the stored offset and returns the results, in order, as a new array.
 */
#region Using directives

using System.Linq;
using Shared.Geo.EditOperation;
using SlimMath;
using NetTopologySuite.Geometries;
using static NetTopologySuite.Geometries.Utilities.GeometryEditor;


#endregion

namespace Shared.Geo.EditOperation
{
    public class TranslateOperation : CoordinateOperation
    {
        readonly Coordinate _offset;

        public TranslateOperation(Coordinate offset)
        {
            _offset = offset;
        }

        public override Coordinate[] Edit(Coordinate[] coordinates, IGeometry geometry)
        {
            return coordinates.Select(coord => coord.Translate(_offset)).ToArray();
        }
    }
}
