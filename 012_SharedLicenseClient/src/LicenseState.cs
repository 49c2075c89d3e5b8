namespace Shared.LicenseClient
{
    /// <summary>
    /// The state of the product's licence as the licence client last saw it.
    /// </summary>
    public enum LicenseState
    {
        /// <summary>No licence.</summary>
        Invalid,
        /// <summary>The licence is valid on this machine.</summary>
        Valid,
        /// <summary>The licence's definition period is over, or the clock was set back.</summary>
        Expired,
        /// <summary>The licence fails its base checks and has to be renewed.</summary>
        RenewRequired,
        /// <summary>The licence file names a licence but can't be read as one.</summary>
        BrokenFile
    }
}
