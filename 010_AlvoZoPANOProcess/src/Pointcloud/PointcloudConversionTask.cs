/*
 * Runs a PointcloudConverter as a queued task. The task reports the converter's current input
 * file, output directory and input sources, and gives the converter a callback that reads the
 * task's run flag. DoInitialize validates once before any work. DoWork then either optimizes or
 * fully converts. Status text comes from the converter's progress info, and disposing the task
 * disposes the converter.
 */
using System;
using System.Windows.Forms;
using Shared.Core;
using Shared.Core.Common;

namespace AlvoZo.PANOProcess.Pointcloud
{
    public class PointcloudConversionTask : ITask
    {
        #region Private data members

        private readonly PointcloudConverter _pointConverter;

        private bool _bOptimizeOnly;

        private bool _bDoInitialized;

        #endregion

        public override String InputSource
        {
            get
            {
                return _pointConverter.CurrentInputFile;
            }
        }

        public override String Output
        {
            get
            {
                return _pointConverter.OutputDirectory;
            }
        }

        public PointInputSourceBundle InputSources
        {
            get
            {
                return _pointConverter.InputSources;
            }
        }

        #region Public methods

        public PointcloudConversionTask( IWin32Window parent, PointcloudConverter pointConverter ) : base( parent )
        {
            _pointConverter = pointConverter;
            // The lambda reads _bRun on every call, so the converter sees later changes to the
            // flag rather than its value at construction.
            _pointConverter.SetRunCallback( () => _bRun );
        }

        public override void DoInitialize()
        {
            // The flag is set only after validation returns, so a throwing validation leaves it
            // false and the next call retries both base initialization and validation.
            if ( _bDoInitialized )
                return;
            base.DoInitialize();

            // Fail like pointcloud validation fail, instead of in the PFile
            _pointConverter.PreConversionValidation();
            _bDoInitialized = true;
        }

        protected override void DoWork()
        {
            // string.EndsWith(string) is case-sensitive, so an extension that differs only in
            // letter case goes to full conversion.
            var isPresentColFile = _pointConverter.CurrentInputFile.EndsWith( Extension.CP3_EXTENSION );

            // To prevent this is from evaluating later on
            _bOptimizeOnly = isPresentColFile && !_pointConverter.ReTileAfterOptimize && !(0 == _pointConverter.MaxBoxSize);

            if ( _bOptimizeOnly )
            {
                _pointConverter.Optimize();
            }
            else
            {
                _pointConverter.Convert();
            }
        }

        protected override String GetStatusString()
        {
            // Additional info about cp4/ppf building (the conversion here is finished)
            string totalProgressString;
            ITimeRemainingInfo currentTimeRemaining;
            _pointConverter.GetCurrentProgressInfo( out totalProgressString, out currentTimeRemaining );

            // The base overload formats the converter's remaining-time info together with its
            // progress text.
            return GetStatusString( currentTimeRemaining, totalProgressString );
        }

        public override void Dispose()
        {
            if ( _pointConverter != null )
                _pointConverter.Dispose();
        }
        #endregion
    }
}
