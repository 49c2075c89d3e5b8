using System.Collections.Generic;
using AlvoZo.PANOProcess.Mesh.Datasources;
using AlvoZo.Shared.Classes;

namespace AlvoZo.PANOProcess.Mesh
{
    public partial class MeshInputSourceCollection
    {
        #region constructors

        /// <summary>
        /// Opens a mesh source for each input file. Each file is its own route, numbered from
        /// <paramref name="iRouteOffset"/> on, unless all inputs go into that one route.
        /// </summary>
        public MeshInputSourceCollection(IEnumerable<string> lstInputFiles, FileLogger logger, int iRouteOffset, bool bAllInputSourcesInSameRoute,
                                         MeshInputSourceBundle parentBundle, MeshInputSourceDescriptor parentDescriptor)
        {
            ParentBundle = parentBundle;
            ParentDescriptor = parentDescriptor;
            _dictInputSources = new SortedDictionary<int, List<MeshInputSource>>();

            int iRoute = iRouteOffset;
            foreach (var strInput in lstInputFiles)
            {
                List<MeshInputSource> list;
                if (!_dictInputSources.TryGetValue(iRoute, out list))
                    _dictInputSources[iRoute] = list = new List<MeshInputSource>();
                list.Add(GetInputSource(strInput, logger, iRoute, this));

                if (!bAllInputSourcesInSameRoute)
                    iRoute++;
            }
        }

        #endregion
    }
}
