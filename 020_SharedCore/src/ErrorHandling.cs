namespace Shared.Core
{
    /// <summary>
    /// Selects how CoreTools.Handle and the safe dispose helpers treat an exception.
    /// </summary>
    public enum ErrorHandling
    {
        /// <summary>Swallow the exception.</summary>
        Ignore,
        /// <summary>Swallow the exception without a trace.</summary>
        Silent,
        /// <summary>Write it to the sender's log at error level.</summary>
        Log,
        /// <summary>Write it to the sender's log at debug level.</summary>
        LogDebug,
        /// <summary>Write it to the sender's log at error level.</summary>
        LogError,
        /// <summary>Write it to the log and go on.</summary>
        LogAndIgnore,
        /// <summary>Write it to the log and break into an attached debugger.</summary>
        LogAndDebug,
        /// <summary>Write it to the log and raise CoreTools.HandleException, so the UI shows a message box.</summary>
        MessageBox,
        /// <summary>Write it to the log and raise CoreTools.HandleException, so the UI shows the exception.</summary>
        ExceptionBox
    }
}
