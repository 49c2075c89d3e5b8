using System.Runtime.CompilerServices;
using Shared.LicenseClient.Client;

namespace AlvoZo {
    // The members of Program that the exporters and batch tools read.
    static partial class Program {
        internal static LicenseClientNew LicenseClient { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// The extension (without dot) of the model files that the model extractor takes apart.
        /// </summary>
        internal static readonly string FrameArchiveExt = global::Shared.Core.Common.Constants.strModelExtension.TrimStart('.');
    }
}
