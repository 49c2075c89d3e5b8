using System.Runtime.InteropServices;
using System.Text;

namespace AlvoZo.NET
{
    public static partial class AlvoZoNET
    {
        #region Focused feature

        /// <summary>
        /// The feature the 3D view has in focus: its id, context (category) and data source, and
        /// whether it belongs to the base layer. Fills the buffers and returns 1 when a feature is
        /// in focus, else 0.
        /// </summary>
        [DllImport("AlvoZo.Interop.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetFocusFeature")]
        static extern int GetFocusFeatureNative(ref int iId, StringBuilder sbContext, StringBuilder sbDataSource, ref int bBase);

        /// <summary>
        /// Reads the feature in focus into the arguments; with no feature in focus they keep the
        /// values they came with.
        /// </summary>
        public static void GetFocusFeature(ref int iId, ref string strContext, ref string strDataSource, ref bool bBase)
        {
            int iFocusId = iId, iBase = bBase ? 1 : 0;
            StringBuilder sbContext = new StringBuilder(256), sbDataSource = new StringBuilder(256);
            if (GetFocusFeatureNative(ref iFocusId, sbContext, sbDataSource, ref iBase) > 0)
            {
                iId = iFocusId;
                strContext = sbContext.ToString();
                strDataSource = sbDataSource.ToString();
                bBase = iBase != 0;
            }
        }

        #endregion
    }
}
