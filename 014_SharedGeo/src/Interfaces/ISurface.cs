/*
 * A surface with texture details: an exterior vertex list, a list of interior vertex lists,
 * matching texture-coordinate lists for each, a float colour array, exterior normals and an IFace
 * index buffer.
 */
using System.Collections.Generic;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace Shared.Geo.Interfaces
{
    public interface ISurface: ITextureInfo
    {
        bool IsTextured { get; }

        string GetSurfaceType();
        string GetSurfaceID();

        float[] Color { get; set; }
        List<IVertex> Exterior { get; }
        List<IVertexTextureCoordinate> ExteriorTextureCoordinates { get; set; }
        List<List<IVertex>> Interiors { get; }
        List<List<IVertexTextureCoordinate>> InteriorTextureCoordinates { get; set; }

        void ClearInteriorLists();

        IFace[] Indexbuffer { get; }
        List<IVertex> ExteriorNormals { get; set; }
    }
}
