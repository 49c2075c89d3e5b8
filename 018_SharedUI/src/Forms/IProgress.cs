using System;
using System.Windows.Forms;

namespace Shared.UI.Forms
{
	/// ----------------------------------------------------------------------------- 
	/// <summary>
	/// A progress display that long actions (importing data, compressing, ...) report to:
	/// the range and style of its bar and the current value. Implemented by ProgressForm and
	/// IProgressImpl.
	/// </summary>
	/// -----------------------------------------------------------------------------
	public interface IProgress
	{
		/// <summary>
		/// Min and Max of current subProgress
		/// </summary>
		int Minimum { get; }
		int Maximum { get; }

		/// <summary>
		/// Setter and Getter of actual progress of current Value
		/// </summary>
		int ProgressValue { get; set; }

		/// <summary>
		/// Setter and Getter of the ProgressBar Style ("Continuous" or "Blocks")
		/// </summary>
		ProgressBarStyle Style { get; set; }

		/// <summary>
		/// modify own appearance by setting progress-style and range to show
		/// </summary>
		void ChangeProgressbar(ProgressBarStyle style, int iMinimum, int iMaximum);

		/// <summary>
		/// Sets the progress in the progress bar (thread safe)
		/// </summary>
		void SetProgress(int value);
	}
}
