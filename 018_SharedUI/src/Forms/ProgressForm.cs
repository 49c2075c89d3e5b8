using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Shared.Core;
using DevExpress.XtraEditors;
using Shared.UI.Forms;

namespace Shared.UI.Forms
{
	/// ----------------------------------------------------------------------------- 
	/// <summary>
	/// Shows the progress of a iProgress-implementation for e.g. Importing Data or 
	/// Compressing.
	/// </summary>
	/// <remarks>
	/// Uses TemplateDialogForm which derives from Form because some choose or dialog
	/// form with a progress bar needs to be derived from a <see cref="Form"/>.
	/// </remarks>
	/// -----------------------------------------------------------------------------
	public class ProgressForm : TemplateDialogForm, IProgress      
	{
		private IProgressImpl _Progress = null;
		private string _strDescription = null;
		private bool _bIsShown;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Controls
		private System.Windows.Forms.ProgressBar _progressBar;
		#endregion

		/// ----------------------------------------------------------------------------- 
		/// <summary>Return the remaining time as timespan.</summary>
		/// <remarks>The remaining time will be elapsed time * remaining Items / already handled Items</remarks>
		/// <param name="startTime">[in] time when procedure started.</param>
		/// <param name="iProcessedItemsSinceStart">[in] Amount of items which are already processed</param>
		/// <param name="iRemainingItems">[in] Amount of items which are not yet processed</param>
		/// <returns>computed Timespan</returns>
		/// -----------------------------------------------------------------------------
		public static System.TimeSpan GetTimeRemaining(System.DateTime startTime, int iProcessedItemsSinceStart, int iRemainingItems)
		{
			// The rate is items per tick rather than per millisecond, and multiplying back by the
			// same factor of 1000 cancels it out, so the result comes out in ticks as TimeSpan
			// expects. For example, 50 items in 10 s (100,000,000 ticks) and 150 remaining give 30
			// s.
			TimeSpan timeElapsed = DateTime.Now.Subtract(startTime);
			long runtimeInTicks = timeElapsed.Ticks;
			// A start time equal to or later than now gives no elapsed time, so zero is returned
			// instead of dividing by zero.
			if (runtimeInTicks > 0)
			{
				int numMilliseconds = 1000;
				// The product is computed in int, so more than about 2.1 million processed items
				// overflows before the cast to double.
				double itemsPerSecond = (double)(numMilliseconds*iProcessedItemsSinceStart) / (double)runtimeInTicks;
				// Zero processed items gives a rate of zero; the estimate is then zero rather than
				// infinite.
				if(itemsPerSecond > 0)
                    return new System.TimeSpan((long)(numMilliseconds*iRemainingItems/itemsPerSecond));
			}
			return new System.TimeSpan(0);
		}



		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Converts the passed TimeSpan to a human readable string
		/// </summary>
		/// <param name="span">the timespan to use for the conversion</param>
		/// <returns>human readable string</returns>
		/// -----------------------------------------------------------------------------
		public static string ToReadableString(TimeSpan span) 
		{
			// Duration() decides which parts appear, but the printed numbers keep their sign, so a
			// negative span prints as "-2 minutes". Parts that are zero are left out, e.g. 1 h 0
			// min 5 s gives "1 hour, 5 seconds".
			string formatted = string.Format("{0}{1}{2}{3}",		
				span.Duration().Days     > 0 ? string.Format("{0:0} day{1}, ", span.Days, span.Days == 1 ? String.Empty : "s") : string.Empty,		
				span.Duration().Hours    > 0 ? string.Format("{0:0} hour{1}, ", span.Hours, span.Hours == 1 ? String.Empty : "s") : string.Empty,		
				span.Duration().Minutes  > 0 ? string.Format("{0:0} minute{1}, ", span.Minutes, span.Minutes == 1 ? String.Empty : "s") : string.Empty,		
				span.Duration().Seconds  > 0 ? string.Format("{0:0} second{1}", span.Seconds, span.Seconds == 1 ? String.Empty : "s") : string.Empty);		
			// With no seconds part, the last part present still ends in ", ", which is trimmed
			// here.
			if(formatted.EndsWith(", ")) 
			{
                formatted = formatted.Substring(0, formatted.Length - 2);
			}		
			// Spans under one second, including zero, produce no parts at all.
			if(string.IsNullOrEmpty(formatted)) 
			{
                formatted = "0 seconds";
			}		
			return formatted;
		}



		#region IProgress support
		/// <summary>
		/// Min and Max of current subProgress
		/// </summary>
		public int Minimum
		{
			// These members forward to _Progress, which the constructor sets, so they must not be
			// used from code that runs before it.
			get	{return _Progress.Minimum;}
		}
		public int Maximum
		{
			get	{return _Progress.Maximum;}
		}
		
		/// <summary>
		/// Setter and Getter of actual progresse of current Value
		/// </summary>
		public int ProgressValue
		{
			get	{return _Progress.ProgressValue;}
			set	{SetProgress(value);}
		}
		/// <summary>
		/// Setter and Getter of the description shown above the progress bar
		/// </summary>
		public string Detail
		{
			get	{return _strDescription;}
			set	{SetDescription(value);}
		}

		/// <summary>
		/// Setter and Getter of the ProgressBar Style ("Continuous" or "Blocks")
		/// </summary>
		public ProgressBarStyle Style
		{
			get	{return _Progress.Style;}
			set	{_Progress.Style = value;}
		}

		/// <summary>
		/// thread which creates us and might close us
		/// </summary>
		public Thread ClosingThread
		{
			// OnClosing aborts this thread if it is still alive when the user closes the form, so
			// the thread doing the work must expect a ThreadAbortException.
			get{ return threadToClose;}
			set{ threadToClose=value;}
		}
		private Thread threadToClose;

		/// <summary>
		/// returns if the Progress-Form already gets closed
		/// </summary>
		public bool IsClosed
		{
			get	{return m_boolisClosed;}
			protected set	{m_boolisClosed = value;}
		}
		private bool m_boolisClosed;

		/// <summary>
		/// a second tag to associate a user defined value with this instance
		/// </summary>
		public object Tag2
		{
			get{ return m_objTag2;}
			set{ m_objTag2=value;}
		}
		private object m_objTag2;

		#endregion

		#region ctor/dtor
		/// <summary>
		/// Set only by CloseFromThread; decides whether closing reports OK (closed by code) or
		/// Abort (closed by the user).
		/// </summary>
		protected bool bClosedExternal = false;

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor with progress details for longer actions
		/// </summary>
		/// <param name="strTitle">Title of this progress</param>
		/// <param name="detail">specific details of the actual action</param>
		/// <param name="style">style of the progressbar e.g. continuous, blocks, etc.</param>
		/// <param name="bCloseButton">Value which indicates whether the form should contain
		/// a close--button. If set to false, the user cannot cancel the action and only the 
		/// calling method closes the dialog.</param>
		/// -----------------------------------------------------------------------------
		public ProgressForm(string strTitle,string detail, ProgressBarStyle style,bool bCloseButton = false):this(strTitle,style,bCloseButton)
        {
			Detail=detail;
		}
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor for dialogs with progress-bar
		/// </summary>
		/// <remarks>
		/// the default range with Minimum 0 and Maximum 100 is used.
		/// </remarks>
		/// <param name="strTitle">Title of this progress</param>
		/// <param name="style">style of the progressbar e.g. continuous, blocks, etc.</param>
		/// <param name="bCloseButton">Value which indicates whether the form should contain
		/// a close--button. If set to false, the user cannot cancel the action and only the 
		/// calling method closes the dialog.</param>
		/// -----------------------------------------------------------------------------
		public ProgressForm(string strTitle, ProgressBarStyle style,bool bCloseButton=false):this(strTitle,style,0,100,bCloseButton)
		{
		}
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor for dialogs with progress-bar and given Minimum and Maximum
		/// </summary>
		/// <param name="strTitle">Title of this progress</param>
		/// <param name="style">style of the progressbar e.g. continuous, blocks, etc.</param>
		/// <param name="iMinimum">minimum progressvalue</param>
		/// <param name="iMaximum">maximum progressvalue</param>
		/// <param name="bCloseButton">Value which indicates whether the form should contain
		/// a close--button. If set to false, the user cannot cancel the action and only the 
		/// calling method closes the dialog.</param>
		/// -----------------------------------------------------------------------------
		public ProgressForm(string strTitle, ProgressBarStyle style,int iMinimum,int iMaximum,bool bCloseButton=false): base(true)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			
			// _Progress needs _progressBar, so it is created only after InitializeComponent, and
			// before ChangeProgressbar, which uses it.
			Text=strTitle;
			_Progress = new IProgressImpl(this, _progressBar);
			Icon = SystemIcons.Asterisk;
			// Without the control box the user cannot close the dialog, so only a call to Close
			// ends it.
			ControlBox = bCloseButton;
			ChangeProgressbar(style,iMinimum,iMaximum);
	
		}
		#endregion	

		#region overrides
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Close the dialog by closing the form itself
		/// </summary>
		/// <param name="e"></param>
		/// -----------------------------------------------------------------------------
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Closing off the UI thread is cancelled here and sent again as a Close on the owning
			// thread, where the work below runs.
			if (this.InvokeRequired)
			{
				e.Cancel = true;
				BeginInvoke(new MethodInvoker(Close));
			}
			else
			{
				IsClosed = true;
				if(null!=ClosingThread)
				{
					if(ClosingThread.IsAlive && !bClosedExternal)
					{
						// The worker is stopped before DialogResult is set, so a user close also
						// ends the work it was showing.
						ClosingThread.Abort();
					}
					ClosingThread=null;
				}
					
					// DialogResult needs to be set depending on who closed the form
				if (!bClosedExternal)
				{
					DialogResult = DialogResult.Abort;
				}
				else
				{
					DialogResult = DialogResult.OK;
				}
				// DialogResult is set before the base call so that ShowDialog returns the value
				// that matches who closed the form.
				base.OnClosing(e);
			}	
		}
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Marks the dialog as shown and closes it if closing was requested before
		/// </summary>
		/// <param name="e"></param>
		/// -----------------------------------------------------------------------------
		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);
			// This lock pairs with the one in CloseFromThread. A close requested before the form
			// was shown only sets IsClosed, and is carried out here once the handle can take the
			// message.
			lock (this)
			{
				_bIsShown = true;
				// This Close is the public one, so it goes through CloseFromThread and sets the
				// result to OK.
				if(IsClosed)
					Close();
			}
		}

		
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// thread-safe close
		/// </summary>
		public void Close()
		{
			// Hides Form.Close, so a call through a Form reference skips this path and does not
			// set bClosedExternal.
			CloseFromThread();
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// sets the flag to show that this progesseform gets closed
		/// </summary>
		/// -----------------------------------------------------------------------------
		public  void CloseFromThread()
		{
			// Both flags are set before the shown check, so OnShown still sees IsClosed when the
			// close comes first.
			IsClosed = true;
			bClosedExternal = true;
			bool bIsShown = false;
			lock (this)
			{
				bIsShown = _bIsShown;
			}
			// Before the form is shown nothing is invoked; OnShown closes it later.
			if (bIsShown)
			{
				// Sent asynchronously, so the calling worker thread never waits on a busy UI
				// thread.
				Extension.BeginInvoke(this, new System.Action(InvokeOnSafeSizeChanged));
			}
		}



			
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// modify own appearance by setting progress-style and range to show
		/// </summary>
		/// <param name="style"></param>
		/// <param name="iMinimum"></param>
		/// <param name="iMaximum"></param>
		/// -----------------------------------------------------------------------------
		public virtual void ChangeProgressbar(ProgressBarStyle style, int iMinimum, int iMaximum)
		{
			_Progress.ChangeProgressbar(style, iMinimum, iMaximum);
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Simulate Progress until we are at the end
		/// </summary>
		/// -----------------------------------------------------------------------------
		public void Stop()
		{
			// Moving to Maximum also switches a marquee bar to Continuous (see
			// IProgressImpl.SetProgress).
			SetProgress(Maximum);
		}

		/// ----------------------------------------------------------------------------- 
		/// <summary>Sets the progress in the progress bar (thread safe)</summary>
		/// <param name="value">The value to set the progress</param>
		/// -----------------------------------------------------------------------------
		public void SetProgress(int value)
		{
			_Progress.SetProgress(value);
		}

		/// ----------------------------------------------------------------------------- 
		/// <summary>Sets the description that is set above the progress bar (thread safe)</summary>
		/// <param name="value">The description to set</param>
		/// -----------------------------------------------------------------------------
		protected void SetDescription(string value)
		{
			// this should not normally happen for a reasonable count of descriptions
			// anyway invoking the thread (cross-thread-operation is pretty slow)
			if (this.InvokeRequired)
			{
				// BeginInvoke does not wait, so Detail may still return the old text right after
				// setting it from another thread.
				this.BeginInvoke(new MethodInvoker(delegate() { SetDescription(value); }));
			}
			else
			{
				this._lblDescription.Text = value;
				 _strDescription = value;
			}
		}
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// same as ShowDialog but safe to call from any thread.  
		/// </summary>
		/// <remarks>Normally you may only show the control which is owning the window handle.
		/// But this create thread-affinitiy and if that 'owning' thread (e.g. UI) is busy and not doing 
		/// a message-loop at the time you call Invoke, you will get a deadlock. This method will automatically
		/// forward the call ot the thread which owns the window handle</remarks>
		/// <param name="parent">thread-affinity to act as a parent for this form, maybe null </param>
		/// <returns>the value captured after ShowDialog returns</returns>
		/// -----------------------------------------------------------------------------
		public DialogResult ShowDialogFromThread(Control parent)
		{
			if (parent != null && parent.InvokeRequired)
			{
				// Invoke blocks this thread until the modal dialog on the parent's thread is
				// closed.
				return (DialogResult) parent.Invoke(new Func<Control, DialogResult>(ShowDialogFromThread), parent);
			}
			return ShowDialog(parent);
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Show in non-modal mode
		/// </summary>
		/// <param name="parent">thread-affinity to act as a parent for this form, maybe null </param>
		/// <returns>always 0</returns>
		/// -----------------------------------------------------------------------------
		public int ShowFromThread(Control parent)
		{
			if (parent != null && parent.InvokeRequired)
			{
				// The call blocks only until Show returns on the parent's thread; the value is
				// always 0.
				parent.Invoke(new Func<Control, int>(ShowFromThread), parent);
				return 0;
			}
			else
			{
				Show(parent);
				return 0;
			}
		}



		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">Flag for main designer</param>
		/// -----------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// -----------------------------------------------------------------------------
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		/// -----------------------------------------------------------------------------
		private void	InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
			this._progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			#region Designer stuff
			// 
			// lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "lblDescription");
			// 
			// lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "lblTitle");
			// 
			// progressBar
			// 
			resources.ApplyResources(this._progressBar, "_progressBar");
			this._progressBar.Name = "_progressBar";
			// 
			// ProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this._progressBar);
			this.HelpButton = false;
			this.Name = "ProgressForm";
			this.Controls.SetChildIndex(this._progressBar, 0);
			this.ResumeLayout(false);
			#endregion
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// executes in foreground to close by itself
		/// </summary>
		/// <remarks>
		/// Needed because we are always in another thread
		/// </remarks>
		/// -----------------------------------------------------------------------------
		private	void InvokeOnSafeSizeChanged()
		{
			// base.Close skips the overridden Close, so there is no loop back into
			// CloseFromThread.
			base.Close();
		}
	}
}
