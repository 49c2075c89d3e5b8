using System.Collections.Generic;

namespace Shared.License.Model
{
    /// <summary>
    /// Asks the licence service for a licence by a licence code, or for the renewal of an existing
    /// licence by its id.
    /// </summary>
    public class LicenceRequest : ILicenceRequest
    {
        public string LicenceCode { get; set; }

        public string ExistingLicenceId { get; set; }

        public List<string> Fingerprints { get; set; }

        public List<string> SupportedLicenceTypes { get; set; }

        public string Product { get; set; }

        public string ProductVersion { get; set; }

        public List<string> Details { get; set; }
    }
}
