/*
 * Adapts a MeshConverter to the ITask lifecycle. Construction ties the converter's run check to
 * the task's run flag, DoInitialize validates once, DoWork runs the conversion, and status text
 * and disposal are passed through to the converter.
 */
using System;
using System.Text;
using System.Windows.Forms;


namespace AlvoZo.PANOProcess.Mesh
{
	public class MeshConversionTask : ITask
	{
		private readonly MeshConverter _converter;
		private bool _bDoInitialized;

		public MeshInputSourceBundle InputSources
		{
			get
			{
				return _converter.InputSources;
			}
		}

		public override string InputSource 
		{
			get { return _converter.CurrentInputFile; }
		}

		public override string Output
		{
			get { return _converter.OutputDirectory; }
		}

		public MeshConversionTask(IWin32Window parent, MeshConverter converter) : base(parent)
		{
			_converter = converter;
			// The lambda reads _bRun each time it is called, so the converter sees later changes
			// to the flag while it is converting.
			_converter.SetRunCallback(() => _bRun);
		}

		public override void DoInitialize()
		{
			// Repeated calls return early, so base initialization and validation run only once.
			if (_bDoInitialized)
				return;
	
			base.DoInitialize();
			_converter.PreConversionValidation();
			_bDoInitialized = true;
		}

		protected override void DoWork()
		{
			_converter.Convert();
		}

		protected override string GetStatusString()
		{
			string progressText;
			ITimeRemainingInfo timeInfo;
			_converter.GetCurrentProgressInfo(out progressText, out timeInfo);
			return base.GetStatusString(timeInfo, progressText);
		}

		public override void Dispose()
		{
			if (_converter != null)
			{
				_converter.Dispose();
			}
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}
}
