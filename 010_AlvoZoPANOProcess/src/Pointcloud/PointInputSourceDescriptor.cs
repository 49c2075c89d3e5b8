/*
 * Holds the input path and a zero coordinate offset, builds the point collection with itself as
 * parent descriptor, and releases that collection on disposal.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlvoZo.Shared.Classes;
using Shared.Core;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace AlvoZo.PANOProcess.Pointcloud
{
    public class PointInputSourceDescriptor : InputSourcesDescriptor<PointInputSourceCollection>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointInputSourceDescriptor(string strInputPath)
            : base()
        {
            InputPath = strInputPath;

            // per default, set the input offset to 0
            CoordinateTranslationOffset = default(GeoVector3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitInputSource(IEnumerable<string> lstInputFiles, FileLogger logger, int iRouteOffset, bool bAllInputSourcesInSameRoute, PointInputSourceBundle parentBundle)
        {
            InputSources = new PointInputSourceCollection(lstInputFiles, logger, iRouteOffset, bAllInputSourcesInSameRoute, parentBundle, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            if (InputSources != null)
                InputSources.Dispose();

            // Setting the reference to null after disposing makes a second Dispose call skip the
            // collection.
            InputSources = null;
        }
    }
}
