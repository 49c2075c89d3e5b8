/*
 * Two plain serializable data holders for license traffic, both identifying a product and a
 * machine fingerprint, with getters and setters only and no validation.
 */
using Shared.Auth.XML;
using System;

namespace Shared.LicenseClient.XML
{
    /// <summary>
    /// Carries just the product and fingerprint to be checked.
    /// </summary>
    [Serializable()]
    public class CompactLicenseValidationRequest
    {
        string strProduct;

        public string Product
        {
            get => strProduct;
            set => strProduct = value;
        }

        string strFingerprint;

        public string Fingerprint
        {
            get => strFingerprint;
            set => strFingerprint = value;
        }
    }

    /// <summary>
    /// Adds a mail address and a command string to the product and fingerprint; what each command
    /// value means is not defined here.
    /// </summary>
    [Serializable()]
    public class CompactLicenseRequest
    {
        string strProduct;

        public string Product
        {
            get => strProduct;
            set => strProduct = value;
        }

        string strMail;

        public string Mail
        {
            get => strMail;
            set => strMail = value;
        }

        string strFingerprint;

        public string Fingerprint
        {
            get => strFingerprint;
            set => strFingerprint = value;
        }

        string strCommand;

        public string Command
        {
            get => strCommand;
            set => strCommand = value;
        }
    }
}
