/*
 * A 3D point paired with an arbitrary tag object; the layout is left to the runtime.
 */
using System.Runtime.InteropServices;
using SlimMath;

namespace AlvoZo.PANOProcess.Pointcloud
{
  [StructLayout(LayoutKind.Auto)]
  public struct TaggedPoint
  {
    public Vector3 Vector;
    public object Tag;

    public TaggedPoint(Vector3 vector, object tag)
    {
      Vector = vector;
      Tag = tag;
    }
  }
}
