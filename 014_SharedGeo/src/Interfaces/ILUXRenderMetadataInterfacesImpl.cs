/*
 * Holds render metadata for surfaces. TextureInfoImpl is a plain set of texture properties.
 * SurfaceImpl adds a surface type and id, an exterior ring, interior rings, their texture
 * coordinates and normals, and a face index buffer. The geometry sits in public fields, and the
 * interface properties read or write those same fields, so a change through either path is seen by
 * both.
 */
using System.Collections.Generic;

namespace Shared.Geo.Interfaces
{
    public class TextureInfoImpl : ITextureInfo
    {
        public string Texture { get; set; }
        public float TextureResolution { get; set; }
        public float Area_qcm { get; set; }
        public int TextureHeight { get; set; }
        public int TextureWidth { get; set; }
    }


    public class SurfaceImpl : ISurface, ITextureInfo
    {
        public string m_Texture;
        public string m_SurfaceType;
        public string m_SurfaceID;
        public List<IVertex> m_Vertices;     
        public List<IVertexTextureCoordinate> m_TextureCoordinates;
        public List<List<IVertex>> m_VerticesInterior;
        public List<List<IVertexTextureCoordinate>> m_TextureCoordinatesInterior;
        public IFace[] m_Indexbuffer;
        public List<IVertex> m_ExteriorNormals;
        public List<List<IVertex>> m_InteriorNormals;

        /// <summary>
        /// Leaves every list and the index buffer null until a caller assigns them.
        /// </summary>
        public SurfaceImpl() {  }

        /// <summary>
        /// Any non-null texture name counts as textured; the resolution and size fields play no
        /// part.
        /// </summary>
        public bool IsTextured { get { return m_Texture != null; } }
        public string Texture { get { return m_Texture; } set { m_Texture = value; } }

        private float textureresolution;
        public float TextureResolution { get { return textureresolution; } set { textureresolution = value; } }

        private float area_qcm;
         public float Area_qcm { get { return area_qcm; } set { area_qcm = value; } } 
        
        private int textureheight;
        public int TextureHeight { get { return textureheight; } set { textureheight = value; } }

        private int texturewidth;
        public int TextureWidth { get { return texturewidth; } set { texturewidth = value; } }

        #region "ISurface implementation"

        public string GetSurfaceType() { return m_SurfaceType; }

        public string GetSurfaceID() { return m_SurfaceID; }

        private float[] color;
        /// <summary>
        /// The array is stored by reference, so later changes the caller makes to it show through
        /// Color.
        /// </summary>
        public float[] Color { get { return color; } set { color = value; } }

        /// <summary>
        /// Read-only here, so the ring is filled by assigning m_Vertices directly; Interiors and
        /// Indexbuffer work the same way.
        /// </summary>
        public List<IVertex> Exterior { get { return m_Vertices; } }

        /// <summary>
        /// gets/sets corresponding texture coordinates
        /// </summary>
        public List<IVertexTextureCoordinate> ExteriorTextureCoordinates { get {return m_TextureCoordinates;} set {m_TextureCoordinates = value;} }

        public List<List<IVertex>> Interiors { get { return m_VerticesInterior; } }

        /// <summary>
        /// gets/sets a list of corresponding texturecoordinates of the vertex list pointed by Interiors
        /// </summary>
        public List<List<IVertexTextureCoordinate>> InteriorTextureCoordinates { get { return m_TextureCoordinatesInterior; } set {m_TextureCoordinatesInterior = value;} }

        /// <summary>
        /// Afterwards Interiors and InteriorTextureCoordinates return null rather than empty lists,
        /// and InteriorNormals keeps its value.
        /// </summary>
        public void ClearInteriorLists()
        {
            m_VerticesInterior = null;
            m_TextureCoordinatesInterior = null;
        }

        public IFace[] Indexbuffer { get { return m_Indexbuffer; } }

        public List<IVertex> ExteriorNormals { get { return m_ExteriorNormals; } set { m_ExteriorNormals = value; } }

        public List<List<IVertex>> InteriorNormals { get { return m_InteriorNormals; } set { m_InteriorNormals = value; } }
        #endregion
    }

    
}
