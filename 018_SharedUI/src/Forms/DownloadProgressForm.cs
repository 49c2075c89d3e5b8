using System;
using System.Windows.Forms;
using System.IO;

namespace Shared.UI.Forms
{
	/// <summary>
	/// Progress form which copies a stream while showing the progress.
	/// </summary>
	public class DownloadProgressForm : ProgressForm
	{		
		#region ctor/dtor
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor with progress details
		/// </summary>
		/// <param name="strTitle">Title string</param>
		/// <param name="style">Style of the progress bar</param>
		/// <param name="bCloseButton">Show close-button
		/// </param>
		/// -----------------------------------------------------------------------------
		public DownloadProgressForm(string strTitle, ProgressBarStyle style,bool bCloseButton) : base(strTitle, style,bCloseButton)
		{
		}
		/// -----------------------------------------------------------------------------
		/// <summary>
		/// ctor with min/max
		/// </summary>
		/// <param name="strTitle">Title string</param>
		/// <param name="style">Style of the progress bar</param>
		/// <param name="iMinimum">Minimum</param>
		/// <param name="iMaximum">Maximum</param>
		/// <param name="bCloseButton">Show close-button</param>
		/// -----------------------------------------------------------------------------
		public DownloadProgressForm(string strTitle, ProgressBarStyle style, int iMinimum, int iMaximum, bool bCloseButton):base(strTitle,style,iMinimum,iMaximum,bCloseButton)
		{
		}
		#endregion

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// copy again and again with progress
		/// </summary>
		/// <remarks>
		/// The download is done in a thread so this Thread shows the progress.
		/// </remarks>
		/// <param name="streamDL">The Stream to read from</param>
		/// <param name="iResponseContentLength">the total amount of bytes to read, negative if unknown</param>
		/// <param name="save">stream to write into</param>
		/// -----------------------------------------------------------------------------
		public void Download(Stream streamDL,int iResponseContentLength,Stream save)
		{
			CopyStream(streamDL,iResponseContentLength,save);
		}

/// -----------------------------------------------------------------------------
/// <summary>
/// common function to copy a stream while showing the progress
/// </summary>
/// <param name="src">The Stream to read from</param>
/// <param name="iResponseContentLength">the total amount of bytes to read, negative if unknown</param>
/// <param name="dest">stream to write into</param>
/// -----------------------------------------------------------------------------
protected	void CopyStream(System.IO.Stream src, int iResponseContentLength, System.IO.Stream dest)
{

    byte[] chunk = new byte[4096];
    // Without a known length, a seekable source gives its size. The cast to int cuts off sources
    // over 2 GB.
    if (iResponseContentLength < 0 && src.CanSeek)
        iResponseContentLength = (int)src.Length;
    // With no length known, the bar keeps its range and style and the values are clamped to it.
    if (iResponseContentLength > 0)
        ChangeProgressbar(ProgressBarStyle.Continuous, 0, iResponseContentLength);
    while (true)
    {
        int bytesRead = src.Read(chunk, 0, chunk.Length);
        if (bytesRead <= 0)
        {
            // With a known length, the bar is filled at the end even if fewer bytes came than
            // announced.
            if (iResponseContentLength > 0)
                Stop();
            break;
        }
        dest.Write(chunk, 0, bytesRead);
        // Uses the destination's position, so a destination that already held data or cannot seek
        // will not match the range. Values are clamped to the bar's range.
        SetProgress((int)dest.Position);
    }
}
	}
}
