/*
 * LoadString is the one checking path: both LoadFile overloads only read text and hand it there.
 * It deserializes the text, then signs the object's own XML again with Signature cleared and
 * compares the result. SaveAndAuthenticate takes the same steps in the other direction. Signing
 * and checking therefore both hash what ToXml gives for the object with a null Signature, not the
 * bytes on disk.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Shared.Auth.Exceptions;

namespace Shared.Auth.XML
{
    /// <summary>
    /// Saves <see cref="Authenticable"/> objects as XML signed with a password (HMAC-SHA256 over
    /// the XML written without its signature) and loads them back, raising
    /// <see cref="NotAuthenticException"/> when the signature does not match. Without a password
    /// nothing is authentic.
    /// </summary>
    public class XmlAuthenticater
    {
        private readonly string _strPassword;

        public XmlAuthenticater(string strPassword)
        {
            _strPassword = strPassword;
        }

        public object LoadFile(string strFileName, Type type)
        {
            using (var fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
            {
                return LoadFile(fs, type);
            }
        }

        public object LoadFile(Stream stream, Type type)
        {
            // leaveOpen is true, so the caller keeps the stream and must dispose it. If the text
            // starts with a byte order mark, that mark overrides UTF-8.
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 1024, true))
            {
                return LoadString(reader.ReadToEnd(), type);
            }
        }

        public object LoadString(string strXml, Type type)
        {
            object obj;
            using (var reader = new StringReader(strXml))
            {
                obj = new XmlSerializer(type).Deserialize(reader);
            }

            var auth = obj as Authenticable;
            if (auth == null) { throw new NotAuthenticException("The object is not authenticable.", obj); }

            // Signature must be null while hashing, as it was when SaveAndAuthenticate signed. It
            // is then put back, so the returned object keeps its signature.
            var strSignature = auth.Signature;
            auth.Signature = null;
            var strExpected = Sign(ToXml(auth));
            auth.Signature = strSignature;

            // Sign gives null when there is no password, so in that case every load throws.
            if (strExpected == null || strSignature != strExpected)
            {
                throw new NotAuthenticException("The object is not authentic.", obj);
            }

            return obj;
        }

        public void SaveAndAuthenticate(string strFileName, Authenticable obj)
        {
            obj.Signature = null;
            var strSignature = Sign(ToXml(obj));
            if (strSignature == null) { throw new NotAuthenticException("No password to authenticate with.", obj); }

            obj.Signature = strSignature;
            // This second ToXml call includes the signature. The file is written as UTF-8 without
            // a byte order mark.
            File.WriteAllText(strFileName, ToXml(obj), new UTF8Encoding(false));
        }

        private static string ToXml(object obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        private string Sign(string strXml)
        {
            if (string.IsNullOrEmpty(_strPassword)) { return null; }

            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_strPassword)))
            {
                // A signature is the Base64 form of a 32-byte HMAC, which is always 44 characters
                // ending in one '='.
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(strXml)));
            }
        }
    }
}
