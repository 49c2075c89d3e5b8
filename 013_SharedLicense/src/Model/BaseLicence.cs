using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using NodaTime.Serialization.JsonNet;

namespace Shared.License.Model
{
    /// <summary>
    /// A licence as the licence service issues it and as the client keeps it in Licence.dat.
    /// The file has the signed form of <see cref="IssuedLicense"/>: a warning line, the hash name,
    /// the Base64 signature and the signed JSON of the licence on one line; a last line holds the
    /// client's own LastWrittenTimeStamp, which is not signed.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class BaseLicence
    {
        #region Fields

        private const string strWarning = "DON'T EDIT THIS FILE OR IT WILL BECOME INVALID!";

        /// <summary>
        /// The public certificate of the licence issuer that the signatures are verified with. It did
        /// not come with the code, so no signature verifies and no licence file is accepted.
        /// </summary>
        private static readonly X509Certificate2 _issuerCertificate = null;

        private string _strSignature;
        private string _strSignedData;

        #endregion

        #region Properties

        [JsonProperty]
        public string Id { get; set; }

        [JsonProperty]
        public string Product { get; set; }

        [JsonProperty]
        public List<string> Fingerprints { get; set; }

        [JsonProperty]
        public List<string> Features { get; set; }

        [JsonProperty]
        public bool IsTrial { get; set; }

        [JsonProperty]
        public bool IsActivated { get; set; }

        [JsonProperty]
        public Instant LicenceStartDate { get; set; }

        [JsonProperty]
        public Instant LicenceEndDate { get; set; }

        /// <summary>
        /// The end of the licence's definition; null means no end.
        /// </summary>
        [JsonProperty]
        public Instant? DefinitionEndDate { get; set; }

        /// <summary>
        /// When the client last wrote the licence file.
        /// </summary>
        public Instant LastWrittenTimeStamp { get; set; }

        #endregion

        #region Getters

        public string GetId() { return Id; }

        public string GetProduct() { return Product; }

        public List<string> GetFingerprints() { return Fingerprints ?? new List<string>(); }

        public List<string> GetFeatures() { return Features ?? new List<string>(); }

        public bool CheckFeature(string strFeature) { return GetFeatures().Contains(strFeature); }

        public bool GetIsTrial() { return IsTrial; }

        public bool GetIsActivated() { return IsActivated; }

        public Instant GetLicenceStartDate() { return LicenceStartDate; }

        public Instant GetLicenceEndDate() { return LicenceEndDate; }

        public DateTime GetLicenceEndDateAsDateTime() { return ToLocalDateTime(LicenceEndDate); }

        public Instant? GetDefinitionEndDate() { return DefinitionEndDate; }

        /// <summary>
        /// The definition end in local time; no end gives DateTime.MaxValue.Date.
        /// </summary>
        public DateTime GetDefinitionEndDateAsDateTime()
        {
            return DefinitionEndDate == null ? DateTime.MaxValue.Date : ToLocalDateTime(DefinitionEndDate.Value);
        }

        private static DateTime ToLocalDateTime(Instant instant)
        {
            return instant.InZone(DateTimeZoneProviders.Tzdb.GetSystemDefault()).ToDateTimeUnspecified();
        }

        #endregion

        #region Serialization

        /// <summary>
        /// The licence types this client reads, sent with each request.
        /// </summary>
        public static List<string> AvailableLicenceTypes()
        {
            return new List<string> { nameof(BaseLicence) };
        }

        /// <summary>
        /// The JSON settings of requests and licences (NodaTime values as ISO text).
        /// </summary>
        public static JsonSerializerSettings GetSerializerSettings()
        {
            return new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        }

        /// <summary>
        /// Reads a licence in its signed form. strId gets the licence's id as soon as the JSON can
        /// be read, even when the licence is refused; null is returned for anything that is not a
        /// licence with a signature of the issuer.
        /// </summary>
        public static BaseLicence Deserialize(Stream stream, ref string strId)
        {
            try
            {
                var reader = new StreamReader(stream, new UTF8Encoding(false), false, 1024, true);
                reader.ReadLine();
                string strHashAlg = reader.ReadLine();
                string strSignature = reader.ReadLine();
                string strData = reader.ReadLine();
                string strWritten = reader.ReadLine();
                if (string.IsNullOrEmpty(strData)) { return null; }

                var settings = GetSerializerSettings();
                var data = JsonConvert.DeserializeObject<JObject>(strData, settings);
                var strReadId = (string)data["Id"];
                if (!string.IsNullOrEmpty(strReadId)) { strId = strReadId; }

                if (!string.Equals(strHashAlg, HashAlgorithmName.SHA256.Name, StringComparison.OrdinalIgnoreCase) ||
                    !Verify(strData, strSignature))
                {
                    return null;
                }

                var licence = JsonConvert.DeserializeObject<BaseLicence>(strData, settings);
                licence._strSignature = strSignature;
                licence._strSignedData = strData;
                if (!string.IsNullOrEmpty(strWritten)) { licence.LastWrittenTimeStamp = JsonConvert.DeserializeObject<Instant>(strWritten, settings); }
                return licence;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the licence in its signed form, the signed JSON as it was issued. The stream is
        /// left open.
        /// </summary>
        public static void Serialize(BaseLicence licence, Stream stream)
        {
            var settings = GetSerializerSettings();
            var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true);
            writer.WriteLine(strWarning);
            writer.WriteLine(HashAlgorithmName.SHA256.Name);
            writer.WriteLine(licence._strSignature ?? string.Empty);
            writer.WriteLine(licence._strSignedData ?? JsonConvert.SerializeObject(licence, Formatting.None, settings));
            writer.WriteLine(JsonConvert.SerializeObject(licence.LastWrittenTimeStamp, settings));
            writer.Flush();
        }

        private static bool Verify(string strData, string strSignature)
        {
            var rsa = _issuerCertificate?.GetRSAPublicKey();
            if (rsa == null || string.IsNullOrEmpty(strSignature)) { return false; }

            return rsa.VerifyData(Encoding.UTF8.GetBytes(strData), Convert.FromBase64String(strSignature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        #endregion
    }
}
