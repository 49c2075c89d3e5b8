using Shared.Core;

namespace Shared.Formats.Panorama
{
    /// <summary>
    /// Parameter structure used for DrawIndexedPrimitive.
    /// </summary>
    public struct PanoramaSphereDrawIndexedPrimitivesParam
    {
        /// <summary>Base of vertices to be used.</summary>
        public const int BaseVertex = 0;
        /// <summary>Minimum vertex index.</summary>
        public int iMinVertexIndex;
        /// <summary>Number of vertices.</summary>
        public int iNumVertices;
        /// <summary>Start index.</summary>
        public int iStartIndex;
        /// <summary>Primitive count.</summary>
        public int iPrimitiveCount;
    }
}
