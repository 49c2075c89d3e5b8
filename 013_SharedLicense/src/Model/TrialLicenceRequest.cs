using System.Collections.Generic;

namespace Shared.License.Model
{
    /// <summary>
    /// Asks the licence service for a trial licence; e-mail and comment may be empty.
    /// </summary>
    public class TrialLicenceRequest : ILicenceRequest
    {
        public string Email { get; set; }

        public string Comment { get; set; }

        public List<string> Fingerprints { get; set; }

        public List<string> SupportedLicenceTypes { get; set; }

        public string Product { get; set; }

        public string ProductVersion { get; set; }

        public List<string> Details { get; set; }
    }
}
