/*
 * An internal hook class whose Initialize method and static constructor have empty bodies and are
 * kept from being inlined.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Security.Cryptography;


#pragma warning disable CS0169  // unused field
#pragma warning disable CS0649  // never assigned, always default value
namespace ProtectionRuntime {
	internal class ProtectionHook {
		static bool initialized;

		/// <summary>
		/// A call runs the empty static constructor first, then returns at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static internal void Initialize()
		{
		}
        #region static-Konstruktor
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProtectionHook()
        {
        }
        #endregion
    }
}
