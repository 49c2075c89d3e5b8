/*
 * Runs a PanoramaConverter as an ITask that converts the given input path into the given output
 * path. Progress is reported from the converter's panorama counters.
 */
using System.Windows.Forms;
using AlvoZo.PANOProcess.Pointcloud;
using AlvoZo.PANOProcess.Pointcloud.Reduction;

namespace AlvoZo.PANOProcess.Panorama
{
    public class PanoramaConversionTask : ITask
    {
        private readonly PanoramaConverter _PanoConverter;
        private readonly string _strInput;
        private readonly string _strOutput;

        public override string InputSource
        {
            get
            {
                return _strInput;
            }
        }

        public override string Output
        {
            get
            {
                return _strOutput;
            }
        }

        public PanoramaConversionTask(IWin32Window parent, PanoramaConverter panoConverter, string strInput, string strOutput)
            : base(parent)
        {
            _PanoConverter = panoConverter;
            // Hands the converter IsRunning, which reads the base class's _bRun flag, so the
            // converter can query that flag through it.
            _PanoConverter.SetRunCallback(IsRunning);
            _strInput = strInput;
            _strOutput = strOutput;
        }

        protected override void DoWork()
        {
            _PanoConverter.Convert(_strInput, _strOutput);
        }

        protected override string GetStatusString()
        {
            if((!HasStarted))
                return "initializing";
            // After start the text reads, for example, "Done! 3/10 Panoramas processed" once
            // IsReady with TotalPanoramasNew 3 and TotalPanoramas 10, and has no prefix while
            // still running.
            return (IsReady ? "Done! " : "") + _PanoConverter.TotalPanoramasNew + "/" + _PanoConverter.TotalPanoramas + " Panoramas processed";
        }

        public override void Dispose()
        {
            base.Dispose();
            // Clear runs after the base disposal and is skipped when no converter was given.
            if(_PanoConverter != null) _PanoConverter.Clear();
        }
        private bool IsRunning() => _bRun;
    }
}
