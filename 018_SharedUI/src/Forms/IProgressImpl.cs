using System;
using System.Windows.Forms;

namespace Shared.UI.Forms
{
	/// ----------------------------------------------------------------------------- 
	/// <summary>
	/// Central implementation of the IProgress-interface for all classes (also ProgressForm) that
	/// shows the progress of a iProgress-implementation for e.g. Importing Data or 
	/// Compressing.
	/// </summary>
	/// -----------------------------------------------------------------------------
	public class IProgressImpl : IProgress      
	{
		private readonly Control _ctrl = null;
		private readonly ProgressBar _progressBar = null;
		private ProgressBarStyle _progressBarStyle;
		private int _progressBarValue;
		private int _progressBarMinimum;
		private int _progressBarMaximum;

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="ctrl">Invoke calls this control</param>
		/// <param name="progressBar">the progressbar (which automatically calls Invoke on the owning control</param>
		/// -----------------------------------------------------------------------------
		public IProgressImpl(Control ctrl, ProgressBar progressBar)
		{
			this._ctrl = ctrl;
			_progressBar=progressBar;
			// The cached values start from the designer settings of the bar, so the getters work
			// before any ChangeProgressbar.
			_progressBarMinimum = progressBar.Minimum;
			_progressBarMaximum = progressBar.Maximum;
			_progressBarStyle = progressBar.Style;
			_progressBarValue = progressBar.Value;
		}
		#region IProgress support
		/// <summary>
		/// Min and Max of current subProgress
		/// </summary>
		public int Minimum
		{
			get	{return _progressBarMinimum;}
		}
		public int Maximum
		{
			get	{return _progressBarMaximum;}
		}
		
		/// <summary>
		/// Setter and Getter of actual progresse of current Value
		/// </summary>
		public int ProgressValue
		{
			get	{return _progressBarValue;}
			set	{SetProgress(value);}
		}
		/// <summary>
		/// Setter and Getter of the ProgressBar Style ("Continuous" or "Blocks")
		/// </summary>
		public ProgressBarStyle Style
		{
			get	{return _progressBarStyle;}
			set
			{
				// Changing the style resets the range to the cached values, which are the same as
				// before.
				if(value != _progressBarStyle)
					ChangeProgressbar(value, Minimum, Maximum);
			}
		}
		#endregion
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// modify own appearance by setting progress-style and range to show
		/// </summary>
		/// <param name="style">Style of the progressbar</param>
		/// <param name="iMinimum">Minimum</param>
		/// <param name="iMaximum">Maximum</param>
		/// -----------------------------------------------------------------------------
		public virtual void ChangeProgressbar(ProgressBarStyle style, int iMinimum, int iMaximum)
		{

			if (_ctrl.InvokeRequired)
			{
				// Invoke, not BeginInvoke, so the new range is in place before SetProgress calls
				// that follow it, which the clamping there relies on.
				_ctrl.Invoke(new MethodInvoker(delegate() { ChangeProgressbar(style, iMinimum, iMaximum); }));
			}
			else
			{
				_progressBarStyle = style;
				_progressBar.Style = style;
				// don't change value which may have been set to maximum
				_progressBar.Minimum = iMinimum;
				_progressBar.Maximum = iMaximum;
				// Only affects Marquee style; it is set each time so it holds after a style
				// switch.
				_progressBar.MarqueeAnimationSpeed = 10;
				_progressBarMinimum = iMinimum;
				_progressBarMaximum = iMaximum;
			}		
		}
		/// <summary>
		/// Sets the progress in the progress bar (thread safe)
		/// </summary>
		/// <param name="value">The value to set the progress</param>
		public void SetProgress(int value)
		{
			if (_ctrl.InvokeRequired)
			{
				// Queued without waiting, so fast workers are not slowed, but ProgressValue only
				// changes once the message is handled.
				_ctrl.BeginInvoke(new MethodInvoker(delegate() { SetProgress(value); }));
			}
			else
			{
				// set to a valid range
				if (value < _progressBar.Minimum) value = _progressBar.Minimum;
				// Clamping is needed because ProgressBar.Value throws for values outside Minimum
				// to Maximum.
				if (value > _progressBar.Maximum) value = _progressBar.Maximum;
				_progressBar.Value = value;
				_progressBarValue = value;

				// A full bar is switched to Continuous so that a marquee stops animating at the
				// end. _progressBarStyle is not updated, so Style can then differ from what the
				// bar shows.
				if (_progressBar.Value >= _progressBar.Maximum) 
					_progressBar.Style = ProgressBarStyle.Continuous;
			}
		}
	}
}
