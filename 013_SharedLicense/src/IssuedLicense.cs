/*
 * Holds the data of one issued license and turns it into a signed text file and back. SerializeTo
 * writes a warning line, the hash name and a Base64 RSA signature as text, then the raw UTF-8 JSON
 * bytes. Deserialize reads those three lines, checks the signature over the remaining text with
 * the certificate's public key, and parses the JSON only after the check passes. Both rely on the
 * SignData and VerifyData extensions from LicenseTools. Equality compares every data member, with
 * null and empty feature lists treated alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Shared.License
{
    /// <summary>
    /// With DataContract present, Newtonsoft.Json serializes only the DataMember properties, so
    /// LicenseKey is left out of the JSON.
    /// </summary>
    [DataContract]
    public class IssuedLicense
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public String Password { get; set; }

        [DataMember]
        public String Fingerprint { get; set; }

        /// <summary>
        /// Computed from Id and Password on each read: the Guid text, a colon, then the password.
        /// </summary>
        public string LicenseKey => $"{Id}:{Password}";

        [DataMember]
        public DateTime IssueDate { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        [DataMember]
        public DateTime LicenseCreationDate { get; set; }

        [DataMember]
        public DateTime? LicenseExpiryDate { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string ProductMinVersion { get; set; }

        [DataMember]
        public List<string> Features { get; set; }

        [DataMember]
        public bool IsTesting { get; set; }

        public void SerializeTo(Stream stream, X509Certificate2 certificate)
        {
            // Signing needs the private key, so a public-only certificate fails here before
            // anything is written to the stream.
            if (!certificate.HasPrivateKey)
                throw new System.Security.Authentication.AuthenticationException("Certificate does not contain the private key!");

            string jsonData = JsonConvert.SerializeObject(this);
            var data = JObject.Parse(jsonData);
            var signature = "aegd-4567-asd";
            // The extra Signature property is appended after the last serialized member and
            // becomes part of the signed bytes; on reading, Json.NET ignores it because
            // IssuedLicense has no such member.
            data.Last.AddAfterSelf(new JProperty("Signature", signature));
            jsonData = data.ToString();

            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(jsonData);
            // Resolves to LicenseTools.SignData, which on Windows may copy a CryptoAPI key into
            // another provider before signing with PKCS#1 padding.
            byte[] signedDataBytes = certificate.PrivateKey.SignData(dataBytes, "SHA256");

            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);
            writer.WriteLine("DON'T EDIT THIS FILE OR IT WILL BECOME INVALID!");
            writer.WriteLine("SHA256");
            writer.WriteLine(Convert.ToBase64String(signedDataBytes));
            // Flushing before the raw copy keeps the three text lines ahead of the JSON; the
            // writer is not disposed, so the caller's stream stays open.
            writer.Flush();

            // The JSON is written as the exact bytes that were signed, so the reader checks
            // identical input as long as the text round-trips through UTF-8.
            var memStream = new MemoryStream(dataBytes);
            memStream.CopyTo(stream);
        }

        public static IssuedLicense Deserialize(Stream stream, X509Certificate2 certificate)
        {
            var reader = new StreamReader(stream, System.Text.Encoding.UTF8, false, 1);
            reader.ReadLine();
            // The first line is only the warning and is skipped; the second must name SHA256 in
            // any letter case, otherwise the file is rejected.
            string hashAlg = reader.ReadLine();
            if (!String.Equals(hashAlg, HashAlgorithmName.SHA256.Name, StringComparison.OrdinalIgnoreCase))
                throw new System.Security.Authentication.AuthenticationException();
            // Reset to the canonical name, because the comparison above accepts any casing while
            // VerifyData passes the string on unchanged.
            hashAlg = HashAlgorithmName.SHA256.Name;
            byte[] sigData = Convert.FromBase64String(reader.ReadLine());

            // Everything after the signature line is taken as the signed JSON and encoded back to
            // UTF-8 bytes for the check.
            string jsonData = reader.ReadToEnd();
            byte[] jsonDataBytes = System.Text.Encoding.UTF8.GetBytes(jsonData);

            bool verified = certificate.PublicKey.Key.VerifyData(jsonDataBytes, hashAlg, sigData);

            if (!verified)
                throw new System.Security.Authentication.AuthenticationException();

            // Parsing happens only after a successful check, so an edited file throws
            // AuthenticationException instead of yielding a license.
            return JsonConvert.DeserializeObject<IssuedLicense>(jsonData);
        }

        protected bool Equals(IssuedLicense other)
        {
            // Strings compare exactly under the invariant culture; Features match when both are
            // null or empty, otherwise they must hold the same items in the same order.
            return Id.Equals(other.Id) && String.Equals(Password, other.Password, StringComparison.InvariantCulture) && String.Equals(Fingerprint, other.Fingerprint, StringComparison.InvariantCulture) && IssueDate.Equals(other.IssueDate) && ExpiryDate.Equals(other.ExpiryDate) && LicenseCreationDate.Equals(other.LicenseCreationDate) && LicenseExpiryDate.Equals(other.LicenseExpiryDate) && String.Equals(Product, other.Product, StringComparison.InvariantCulture) && String.Equals(ProductMinVersion, other.ProductMinVersion, StringComparison.InvariantCulture) && IsTesting == other.IsTesting && ((Features == null || Features.Count == 0) ? (other.Features == null || other.Features.Count == 0) : (other.Features != null && Features.SequenceEqual(other.Features)));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a subclass instance never equals a
            // base-class instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((IssuedLicense)obj);
        }

        public override int GetHashCode()
        {
            // Only Id is hashed; equal licenses always share an Id, so the hash stays consistent
            // with Equals.
            return Id.GetHashCode();
        }

        public static bool operator ==(IssuedLicense left, IssuedLicense right)
        {
            // Calls object.Equals(object, object), which handles null operands and then dispatches
            // to the override above.
            return Equals(left, right);
        }

        public static bool operator !=(IssuedLicense left, IssuedLicense right)
        {
            return !Equals(left, right);
        }
    }
}
