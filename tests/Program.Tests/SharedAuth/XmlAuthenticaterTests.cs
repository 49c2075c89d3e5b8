/*
 * Saves a license through XmlAuthenticater and loads it back, then alters the saved fingerprint
 * and checks that loading now throws NotAuthenticException.
 */
using System.IO;
using Shared.Auth.Exceptions;
using Shared.Auth.XML;
using Shared.LicenseClient.XML;
using Xunit;

namespace Program.Tests.SharedAuth
{
    public class XmlAuthenticaterTests
    {
        [Fact]
        public void SavedLicenceLoadsAndAlteredOneIsNotAuthentic()
        {
            // GetTempFileName creates the file, so the finally block always has a file to delete.
            var strFile = Path.GetTempFileName();
            try
            {
                var auth = new XmlAuthenticater("XMLParser");
                auth.SaveAndAuthenticate(strFile, new CompactLicense { Product = "P", Fingerprint = "F" });
                Assert.Equal("F", ((CompactLicense)auth.LoadFile(strFile, typeof(CompactLicense))).Fingerprint);

                // Swapping the fingerprint text changes the content without re-signing it, so the
                // check has to fail.
                File.WriteAllText(strFile, File.ReadAllText(strFile).Replace(">F<", ">x<"));
                var e = Assert.Throws<NotAuthenticException>(() => auth.LoadFile(strFile, typeof(CompactLicense)));
                // The exception still carries the deserialised object that failed the check.
                Assert.IsType<CompactLicense>(e.NotAuthentic);
                // An authenticater built with null also refuses the altered file.
                Assert.Throws<NotAuthenticException>(() => new XmlAuthenticater(null).LoadFile(strFile, typeof(CompactLicense)));
            }
            finally
            {
                File.Delete(strFile);
            }
        }
    }
}
