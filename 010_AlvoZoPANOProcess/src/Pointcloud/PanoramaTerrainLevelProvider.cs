/*
 * Supplies terrain height samples from panorama metadata. Each picture's X,Y position becomes a
 * sample whose height is the camera's Z minus the camera height above ground.
 */
using AlvoZo.PANOProcess.Pointcloud;
using Shared.Core.Common;
using Shared.Formats.Panorama;

namespace AlvoZo.PANOProcess.Pointcloud
{
    public class PanoramaTerrainLevelProvider : SimpleTerrainLevelProvider
    {
        public PanoramaTerrainLevelProvider(string path) : base(path)
        {}

        protected override void FillList()
        {
            // For example, a picture at PositionZ 52.3 with CameraHeightAboveGround 2.3 gives a
            // ground height of 50.0.
            var metadata = new PanoramaMetaData();
            metadata.Load(_strPath);
            foreach (var metaPic in metadata._Pictures)
            {
                _list.Add(new Pair<Pair<double>, float>(new Pair<double>(metaPic.PositionX, metaPic.PositionY), (float)(metaPic.PositionZ - metadata.CameraHeightAboveGround)));
            }
        }

    }
}
