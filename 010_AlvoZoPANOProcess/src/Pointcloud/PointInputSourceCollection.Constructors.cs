using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlvoZo.PANOProcess.Pointcloud.Datasources;
using AlvoZo.Shared.Classes;

namespace AlvoZo.PANOProcess.Pointcloud
{
    public partial class PointInputSourceCollection
    {
        #region constructors

        /// <summary>
        /// Opens a point source for each input file. Each file is its own route, numbered from
        /// <paramref name="iRouteOffset"/> on, unless all inputs go into that one route.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointInputSourceCollection(IEnumerable<string> lstInputFiles, FileLogger logger, int iRouteOffset, bool bAllInputSourcesInSameRoute,
                                          PointInputSourceBundle parentBundle, PointInputSourceDescriptor parentDescriptor)
        {
            ParentBundle = parentBundle;
            ParentDescriptor = parentDescriptor;
            _dictInputSources = new SortedDictionary<int, List<PointInputSource>>();

            int iRoute = iRouteOffset;
            foreach (var strInput in lstInputFiles)
            {
                List<PointInputSource> list;
                if (!_dictInputSources.TryGetValue(iRoute, out list))
                    _dictInputSources[iRoute] = list = new List<PointInputSource>();
                list.Add(GetInputSource(strInput, logger, iRoute, this));

                if (!bAllInputSourcesInSameRoute)
                    iRoute++;
            }
        }

        #endregion
    }
}
