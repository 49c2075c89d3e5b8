/*
 * Turns a stream of (index, id string) calls into run markers. Each distinct string gets the next
 * number on first sight. A start pair is recorded whenever the id changes. GetArray and GetList
 * export the strings and pairs in the shape the IDManager constructor takes.
 */
namespace CCF3ToWebGLConverter
{
	using System;
	using System.Collections.Generic;
	using Shared.Core.Common;
	using System.Runtime.CompilerServices;

	public class IDBuilder
	{
		private readonly Dictionary<string, int> _dicIDs;
		private readonly List<string> _listIDs;
		private string curId;
		private int curmin;
		private int curmax;
		private readonly List<Pair<int>> list;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string[] GetArray()
		{
			return _listIDs.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<int[]> GetList()
		{
			List<int[]> retList = new List<int[]>();
			foreach (Pair<int> p in list)
			{
				retList.Add(new int[] { p.V1, p.V2 });
			}
			return retList;
		}

		private uint _prevIdx = 0;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDBuilder()
		{
			_prevIdx = 0;
			_dicIDs = new Dictionary<string, int>();
			_listIDs = new List<string>();
			list = new List<Pair<int>>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Index(uint idx, string id)
		{
			// Indexes are expected not to decrease; a step back only breaks into an attached
			// debugger and is still accepted.
			if (idx < _prevIdx && System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
			_prevIdx = idx;
			if (id == null) return;
			// For example, Index(0,"a"), Index(3,"a"), Index(5,"b") and Index(9,"a") give the
			// pairs [0,0], [5,1] and [9,0] and the strings ["a","b"].
			if (id != curId)
			{
				int newId;
				if (!_dicIDs.TryGetValue(id, out newId))
				{
					newId = _dicIDs.Count;
					_dicIDs.Add(id, newId);
					_listIDs.Add(id);
				}
				curId = id;
				list.Add(new Pair<int>((int)idx, newId));
				curmax = curmin = (int)idx;
			}
			else
			{
				curmax = (int)Math.Max(idx, curmax);
			}
		}

	}
}
