using System;
using log4net;

namespace Shared.Core
{
    /// <summary>
    /// Core extension points used by the console programs.
    /// </summary>
    public static class Extension
    {
        /// <summary>Extension of a point cloud file that is already converted.</summary>
        public const string CP3_EXTENSION = ".cp3";

        /// <summary>
        /// Raised for exceptions handled with ErrorHandling.MessageBox or ExceptionBox (same as CoreTools.HandleException).
        /// </summary>
        public static event Action<Exception> HandleException
        {
            add { CoreTools.HandleException += value; }
            remove { CoreTools.HandleException -= value; }
        }

        /// <summary>
        /// Gets the log4net logger of the type.
        /// </summary>
        public static ILog GetLogger(this Type type)
        {
            return LogManager.GetLogger(type);
        }
    }
}
