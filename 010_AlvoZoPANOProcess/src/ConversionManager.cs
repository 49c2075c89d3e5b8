/*
 * Groups state for two conversion kinds: a point-cloud task with its converter, a mesh task with
 * its converter, and one thread field.
 */
using System.Threading;
using DevExpress.Utils;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.PANOProcess.Mesh;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Utils;
using AlvoZo.Shared;
using Shared.Core.Common;
using Shared.FeedbackClient;
using Shared.Geo;
using Shared.Geo.Interfaces;
using Shared.LicenseClient;
using Shared.UI.Forms;
using System.Windows.Forms;

namespace AlvoZo.PANOProcess
{
    class ConversionManager
    {
        PointcloudConversionTask _taskCloud;
        PointcloudConverter _converterCloud;

        MeshConversionTask _taskMesh;
        MeshConverter _converterMesh;

        Thread _threadPreparsing;
    }
}
