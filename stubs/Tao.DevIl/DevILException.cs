// Stand-in for the DevILException of the project's Tao.DevIl build (not served): the exception
// that DevIL errors are reported by.
using System;

namespace Tao.DevIl
{
    /// <summary>
    /// A DevIL call failed; the message holds DevIL's error text.
    /// </summary>
    public class DevILException : Exception
    {
        public DevILException(string message)
            : base(message)
        {
        }

        public DevILException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
