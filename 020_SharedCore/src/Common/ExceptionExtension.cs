using System;
using System.Text;

namespace Shared.Core.Common
{
    /// <summary>
    /// Extension methods on exceptions.
    /// </summary>
    public static class ExceptionExtension
    {
        /// <summary>
        /// The messages of the exception and its inner exceptions, one a line.
        /// </summary>
        public static string PrintMessages(this Exception ex)
        {
            var sb = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
                sb.AppendLine(e.Message);
            return sb.ToString();
        }
    }
}
