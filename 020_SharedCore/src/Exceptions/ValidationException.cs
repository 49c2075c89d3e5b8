using System;

namespace Shared.Core.Exceptions
{
    /// <summary>
    /// A value failed its validation.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string strMessage) : base(strMessage)
        {
        }
    }
}
