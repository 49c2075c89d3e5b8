/*
 * Declares an IOException subtype that adds nothing beyond a parameterless constructor.
 */
using System.IO;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.Exceptions
{
	public class SkipTable : IOException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkipTable() : base() { }
	}
}
