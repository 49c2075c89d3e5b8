/*
 * Holds one node of a tree of geometry: lists of 3D points, normals and 2D texture coordinates,
 * Face entries, child objects, a name and string attributes. The constructor creates every
 * collection empty, so callers can add items without null checks.
 */
using System.Collections.Generic;

using SlimMath;

using ThreeDeePdfWriter.Tmp3D.Data;

namespace ThreeDeePdfWriter.Tmp3D
{
    public class Tmp3dObject
    {
        public byte chGenerateNormals;

        public List<Vector3> arrVertices;
        public List<Vector3> arrNormals;
        public List<Vector2> arrTexCoords;

        public List<Face> arrFaces;

        public List<Tmp3dObject> children;
        public string name;
        public Dictionary<string, string> attributes;

        public Tmp3dObject()
        {
            chGenerateNormals = 0;
            arrVertices = new List<Vector3>();
            arrNormals = new List<Vector3>();
            arrTexCoords = new List<Vector2>();
            arrFaces = new List<Face>();
            children = new List<Tmp3dObject>();
            attributes = new Dictionary<string, string>();
        }
    }
}
