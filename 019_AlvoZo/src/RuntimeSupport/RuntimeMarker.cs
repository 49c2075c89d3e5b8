/*
 * Declares a marker type whose static constructor, instance constructor and Initialize method all
 * have empty bodies and are marked not to be inlined.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class RuntimeMarker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeMarker()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeMarker()
        {
        }

        private static bool initialized;
    }
}
