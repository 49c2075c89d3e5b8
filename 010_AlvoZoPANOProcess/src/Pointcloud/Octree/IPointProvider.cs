/*
 * Get and set access by a long index to a counted set of tagged points.
 */
namespace AlvoZo.PANOProcess.Pointcloud.Octree
{
    public interface IPointProvider
    {
        long Count { get; }
        TaggedPoint GetPoint(long idx);
        void SetPoint(long idx, TaggedPoint pt);
    }
}
