/*
 * Maps block indices to coarser CCM indices one axis at a time. Each index is divided by 100 and
 * rounded to the nearest integer, with halves rounded away from zero; both axes share the same
 * helper.
 */
using System;

using Shared.Formats.Common;

using System.Runtime.CompilerServices;

namespace Shared.Formats.Utils
{
    public static class CCMRasteringHelper
    {
        #region CCM Raster

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CCMIdx GetCCMIdx(BlockIdx idx)
        {
            Int16 x = GetCCMIdx_helper(idx.X);
            Int16 y = GetCCMIdx_helper(idx.Y);

            return new CCMIdx(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Int16 GetCCMIdx_helper(Int16 a)
        {
            // Block indices never take the value zero, so zero is rejected rather than mapped.
            if (a == 0)
            {
                throw new Exception("Invalid Block index");
            }

            checked
            {
                // Adds 50 to the magnitude before integer division and then restores the sign, so
                // 149 gives 1, 150 gives 2 and -150 gives -2. Math.Abs throws for Int16.MinValue.
                return (Int16)(a < 0 ? ((0 - (Math.Abs(a) + 50)) / 100) : ((Math.Abs(a) + 50) / 100));
            }
        }

        #endregion CCM Raster

        #region CCM_10 Raster
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Int16 GetCCMIdx_helper_10(Int16 a)
        {
            if (a == 0)
            {
                throw new Exception("Invalid Block index");
            }

            checked
            {
                // Halves the magnitude and restores the sign, truncating toward zero: 5 gives 2
                // and -5 gives -2.
                return (Int16)(a < 0 ? (0 - (Math.Abs(a))) / 2 : (Math.Abs(a)) / 2);
            }
        }

        #endregion CCM_10 Raster
    }
}
