using SlimMath;
using Shared.Core.Interfaces;
using Shared.Formats.Common;

using debug = System.Diagnostics.Debug;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Pointcloud.Octree
{
    public partial class PointOctree
    {
    }
}
