using System.Collections.Generic;

namespace Shared.License.Model
{
    /// <summary>
    /// What every request to the licence service carries: the machine's fingerprints, the licence
    /// types the client can read, the product and its version, and details of the system.
    /// </summary>
    public interface ILicenceRequest
    {
        List<string> Fingerprints { get; set; }

        List<string> SupportedLicenceTypes { get; set; }

        string Product { get; set; }

        string ProductVersion { get; set; }

        List<string> Details { get; set; }
    }
}
