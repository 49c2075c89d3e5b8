using System;
using System.Xml.Serialization;

namespace Shared.Auth.XML
{
    /// <summary>
    /// Base of the objects that are saved as authenticated XML by
    /// <see cref="XmlAuthenticater"/>: the authenticater keeps the object's signature in
    /// <see cref="Signature"/>.
    /// </summary>
    [Serializable()]
    public abstract class Authenticable
    {
        /// <summary>
        /// The password that the product's authenticated files are signed with. The password did
        /// not come with the code, so it is empty, and no file signed with it is accepted.
        /// </summary>
        protected static string Password
        {
            get { return null; }
        }

        /// <summary>
        /// The signature of the object's XML (HMAC-SHA256 under the password, Base64).
        /// </summary>
        [XmlElement]
        public string Signature { get; set; }
    }
}
