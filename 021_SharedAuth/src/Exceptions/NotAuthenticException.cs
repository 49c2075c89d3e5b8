using System;

namespace Shared.Auth.Exceptions
{
    /// <summary>
    /// Raised when an authenticated object or secret does not prove to be authentic;
    /// <see cref="NotAuthentic"/> holds the object that failed, where there is one.
    /// </summary>
    [Serializable]
    public class NotAuthenticException : Exception
    {
        public NotAuthenticException(string strMessage) : base(strMessage)
        {
        }

        public NotAuthenticException(string strMessage, object notAuthentic) : base(strMessage)
        {
            NotAuthentic = notAuthentic;
        }

        /// <summary>
        /// The object that failed authentication.
        /// </summary>
        public object NotAuthentic { get; private set; }
    }
}
