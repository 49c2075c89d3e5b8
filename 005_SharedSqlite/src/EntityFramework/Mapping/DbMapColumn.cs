/*
 * Holds a pair of column names, Map and To, and routes both setters through the inherited Freeze
 * helper.
 */
using Shared.Core.Common;

namespace Shared.Sqlite.EntityFramework.Mapping
{
	public class DbMapColumn : Freezable
	{
		private string s_map;
		private string s_to;

		public string Map
		{
			get => s_map;
			set => Freeze( this, ref s_map, value);
		}

		public string To
		{
			get => s_to;
			set => Freeze( this, ref s_to, value);
		}
	}
}
