/*
 * Wraps one input path and the MeshInputSourceCollection that InitInputSource builds for its
 * files. InputSources stays unset until InitInputSource is called, and Dispose releases it.
 */
using System.Collections.Generic;
using AlvoZo.Shared.Classes;
using Shared.Geo.Common;
using Shared.Geo.Interfaces;

namespace AlvoZo.PANOProcess.Mesh
{
    public class MeshInputSourceDescriptor : InputSourcesDescriptor<MeshInputSourceCollection>
    {

        public MeshType Type { get; set; }
        public MeshInputSourceDescriptor(string strInputPath)
        {
            InputPath = strInputPath;
            CoordinateTranslationOffset = new GeoVector3();
        }
        public void InitInputSource(IEnumerable<string> lstInputFiles, FileLogger logger, int iRouteOffset, bool bAllInputSourcesInSameRoute, MeshInputSourceBundle parentBundle)
        {
            // Passes this descriptor and the bundle in as the collection's parents.
            InputSources = new MeshInputSourceCollection(lstInputFiles, logger, iRouteOffset, bAllInputSourcesInSameRoute, parentBundle, this);
        }

        public override void Dispose()
        {
            if (InputSources != null)
                InputSources.Dispose();

            // Clearing the reference makes a second Dispose call do nothing.
            InputSources = null;
        }
    }
}
