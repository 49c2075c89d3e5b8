using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Shared.Formats.Pointcloud;

namespace AlvoZo.PANOProcess.Pointcloud
{
    public partial class PointcloudConverter
    {
        #region Constructors

        /// <summary>
        /// A converter of the point clouds of <paramref name="listInputSources"/> into the
        /// point-cloud folder under <paramref name="strOutputDirectory"/>. It writes CPC squares of
        /// coloured points and reads with one thread less than the machine has (at least one).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointcloudConverter(IWin32Window parent, IList<PointInputSourceDescriptor> listInputSources, string strOutputDirectory)
        {
            _parent = parent;
            _listInputSources = listInputSources;
            _strOutputDirectory = strOutputDirectory;

            _ptrFilesDBLock = new object();
            _lckOctreeProcessors = new object();
            _lckTransform = new object();
            _lckSetOffset = new object();
            _lckMinMaxGrey = new object();

            _iMaxThreads = Math.Max(1, Environment.ProcessorCount - 1);
            WriteOutputCpc = true;
            // Points carry their colour (BGRA) unless SetMetas asks for more.
            _listMetas = new List<VertexFieldType> { VertexFieldType.BGRA };
        }

        #endregion
    }
}
