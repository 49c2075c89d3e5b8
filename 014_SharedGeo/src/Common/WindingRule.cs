namespace Shared.Geo.Common
{
    /// <summary>
    /// Selects which triangle winding order is treated as front-facing.
    /// </summary>
    public enum CullMode
    {
        ClockWise,
        CounterClockWise
    }

    /// <summary>
    /// Values match the GLU tessellator constants so they can be passed to the tessellator
    /// directly.
    /// </summary>
    public enum WindingRule
    {
        GLU_TESS_WINDING_ODD = 100130,

        GLU_TESS_WINDING_NONZERO = 100131,

        GLU_TESS_WINDING_POSITIVE = 100132,

        GLU_TESS_WINDING_NEGATIVE = 100133,

        /// <summary>
        /// A more specialized winding rule, similar to nonzero winding as 
        /// defined by the PostScript imaging model. A region is inside if the 
        /// winding number is 2 or more (counting clockwise crossings as positive). 
        /// Otherwise it is outside. 
        /// </summary>
        GLU_TESS_WINDING_ABS_GEQ_TWO = 100134
    }
}
