/*
 * Finds which id string covers a given index, using (start index, string number) markers sorted by
 * start. Each run lasts up to the next marker's start. The run found last is cached as the range
 * [min, max). Repeated lookups inside that run skip the linear scan.
 */
namespace CCF3ToWebGLConverter
{
	using System.Runtime.CompilerServices;

	public class IDManager
	{
		readonly string[] IDMarkerStringTable;
		readonly int[][] IdMarker;
		public int[] marker;
		private int _lastIdx;
		private int min, max;

		/// <summary>
		/// Takes the id strings and the (start index, string index) markers in start order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDManager(string[] IDMarkerStringTable, System.Collections.Generic.List<int[]> IdMarker)
		{
			// Null inputs become empty, so every lookup then yields -1 and GetIDString yields
			// null.
			this.IDMarkerStringTable = IDMarkerStringTable ?? new string[0];
			this.IdMarker = IdMarker == null ? new int[0][] : IdMarker.ToArray();
			marker = new int[this.IdMarker.Length];
			for (int i = 0; i < marker.Length; i++)
				marker[i] = this.IdMarker[i][0];
			_lastIdx = -1;
			min = max = -1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetIDString(int index)
		{
			int foundIdx = GetIDIndex(index);

			if (foundIdx > -1)
			{
				// A string number beyond the table breaks into an attached debugger, and the
				// indexing below then throws.
				if (foundIdx >= IDMarkerStringTable.Length && System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
				return IDMarkerStringTable[foundIdx];
			}
			else
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetIDIndex(int index)
		{
			if (marker == null || marker.Length == 0) return -1;
			// This guard also keeps the scan below from stopping at i = 0, where _lastIdx would
			// become -1.
			if (index < marker[0]) return -1;
			if (_lastIdx > -1 && min > -1 && max > -1)
			{
				// Cache hit: the index lies inside the run found last; a miss clears the cache and
				// falls through to the scan.
				if (index >= min && index < max)
					return IdMarker[_lastIdx][1];
				else
					_lastIdx = -1;
			}
			if (_lastIdx == -1)
			{
				// The first start greater than index ends the run; with starts 0, 5 and 9, index 6
				// stops at 9, caches [5, 9) and returns the second marker's string number.
				for (int i = 0; i < marker.Length; ++i)
				{
					int m = marker[i];
					if (m > index)
					{
						_lastIdx = i - 1;
						max = m;
						if (_lastIdx > -1)
							min = marker[_lastIdx];
						else
							min = -1;
						return IdMarker[_lastIdx][1];
					}
				}
				// The last run has no end, so it is answered here without being cached, and each
				// such lookup scans again.
				if (index >= marker[marker.Length - 1]) return IdMarker[marker.Length - 1][1];
			}
			if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
			return -1;
		}
	}
}
