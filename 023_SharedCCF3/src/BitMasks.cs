using System;

namespace Shared.CCF3
{
    /// <summary>
    /// Flags of a whole CCG block.
    /// </summary>
    [Flags]
    public enum BlockBitMask
    {
        None = 0,
        /// <summary>The block's indices are UInt32 (else UInt16).</summary>
        CCG_BLOCK_USE_UINT_INDICES = 1
    }

    /// <summary>
    /// Flags of one CCG primitive (a run of triangles with one material and texture).
    /// </summary>
    [Flags]
    public enum PrimitiveBitMask
    {
        None = 0,
        /// <summary>The texture's alpha is only tested (cut out), not blended.</summary>
        CCG_SIMPLE_TEXTURE_ALPHA_CHECK = 1,
        /// <summary>The texture's alpha is not tested at all.</summary>
        CCG_SKIP_TEXTURE_ALPHA_TEST = 2
    }

    public static class BitMaskExtension
    {
        public static bool IsTypeSet(this BlockBitMask mask, BlockBitMask flag)
        {
            return (mask & flag) == flag;
        }

        public static bool IsTypeSet(this PrimitiveBitMask mask, PrimitiveBitMask flag)
        {
            return (mask & flag) == flag;
        }
    }
}
