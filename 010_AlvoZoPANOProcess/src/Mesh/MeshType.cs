/*
 * Two kinds of mesh: Object and Terrain.
 */
namespace AlvoZo.PANOProcess.Mesh
{
    public enum MeshType
    {
        Object,
        Terrain
    }
}
