using System;
using System.Collections.Generic;

namespace Shared.LicenseClient
{
    /// <summary>
    /// What both licence clients (the server-based XML client and the new one) offer.
    /// </summary>
    public interface ILicenseClient
    {
        string ProductId { get; }

        LicenseState State { get; }

        string StateInfo { get; }

        IEnumerable<string> Features { get; }

        bool CheckLicenseStatus(bool bShowErrorMessage = false);

        bool CheckFeature(string strFeature, bool bShowErrorMessage = false);

        bool CheckFeature(bool bShowErrorMessage, params string[] arrFeatures);

        bool IsEvaluating();

        bool IsSuperUser();

        DateTime GetEvaluationPeriodEnd();

        void ClearTemporaryLicense();
    }
}
