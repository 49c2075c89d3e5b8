/*
 * Tests signing and verification of issued licence records. A licence is serialised with a freshly
 * generated certificate and read back equal. Changing the product name in the serialised text, or
 * changing the hash header from SHA256 to SHA1, must make Deserialize throw
 * AuthenticationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Authentication;
using System.Text;
using Shared.License;
using Xunit;

namespace Program.Tests.SharedLicense
{
    public class IssuedLicenseTests
    {
        /// <summary>
        /// The license gets a new Id on each call, and the other fields are fixed values.
        /// </summary>
        private static IssuedLicense MakeLicense() => new IssuedLicense
        {
            Id = Guid.NewGuid(),
            Password = "pw",
            Fingerprint = "AAAA-BBBB",
            IssueDate = new DateTime(2026, 1, 1),
            ExpiryDate = new DateTime(2027, 1, 1),
            LicenseCreationDate = new DateTime(2026, 1, 1),
            Product = "Viewer",
            Features = new List<string> { "EXPERT" },
        };

        [Fact]
        public void SignedRecordVerifiesAndAlteredRecordDoesNot()
        {
            // 1024 is the key size in bits, kept small so the test generates it quickly.
            var cert = LicenseTools.GenerateCACertificate("CN=Test", false, 1024);
            var license = MakeLicense();
            var ms = new MemoryStream();
            license.SerializeTo(ms, cert);

            ms.Position = 0;
            // The equality check passes only if every field survived serialisation and the
            // signature check accepted the record.
            Assert.Equal(license, IssuedLicense.Deserialize(ms, cert));

            // Only the JSON product value is changed; the signature is left as it was, so it no
            // longer matches the content.
            string text = Encoding.UTF8.GetString(ms.ToArray()).Replace("\"Viewer\"", "\"Other\"");
            Assert.Throws<AuthenticationException>(() => IssuedLicense.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(text)), cert));
        }

        [Fact]
        public void OnlySha256HeaderIsAccepted()
        {
            var cert = LicenseTools.GenerateCACertificate("CN=Test", false, 1024);
            var ms = new MemoryStream();
            MakeLicense().SerializeTo(ms, cert);
            // Only the hash-name header changes here, so the rejection comes from the algorithm
            // check and not from altered licence content.
            string text = Encoding.UTF8.GetString(ms.ToArray()).Replace("SHA256", "SHA1");
            Assert.Throws<AuthenticationException>(() => IssuedLicense.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(text)), cert));
        }
    }
}
