/*
 * Reads panorama picture metadata from a path. It also gives the camera height, the sphere type,
 * and a flip flag and degree offset for each of yaw, pitch and roll.
 */
using System;
using Shared.Formats.Panorama;
using Shared.Geo;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
    public interface IPanoramaInputSource
    {
        float GetCameraHeightAboveGround();

        PanoramaMetaData.SphereType GetSphereType();

        /// <summary>
        /// Hands each picture to the callback and returns nothing.
        /// </summary>
        void Read(string path, Action<PictureMeta> pictureCallback);

        int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent);

        bool FlipYaw { get; }
        bool FlipPitch { get; }
        bool FlipRoll { get; }
        double YawOffset_degree { get; }
        double PitchOffset_degree { get; }
        double RollOffset_degree { get; }
    }
}
