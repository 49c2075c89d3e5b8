/*
 * Holds one empty static method that the runtime must actually call each time, never inline.
 */
using System;
using System.Collections.Generic;

namespace CoverageSupport {
                        internal class CoverageMarker{private static bool initialized;
            /// <summary>
            /// Because of NoInlining, the empty body still leaves a real call at each call site.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal 
        static void Mark(){} }}
