/*
 * Describes one column of a table: its id, name, declared type text, not-null flag, default value
 * and primary-key flag. The owning table name is fixed at construction. The geometry and string
 * types in this document read Table, Name and DbType in their Validate overrides to check a mapped
 * property against the column.
 */
using Shared.Core.Common;

namespace Shared.Sqlite.EntityFramework.Pragma
{
	public class TableInfo : Freezable
	{
		private int i_cid;
		private string s_name;
		private string s_type;
		private bool b_notNull;
		private object m_defaultValue;
		private bool b_isPrimaryKey;
		/// <summary>
		/// Set only by the constructor and, unlike the other fields, not routed through Freeze.
		/// </summary>
		private readonly string s_tableName;

		public int CID
		{
			get => i_cid;
			set => Freeze( this, ref i_cid, value);
		}

		public string Name
		{
			get => s_name;
			set => Freeze( this, ref s_name, value);
		}

		public string DbType
		{
			get => s_type;
			set => Freeze( this, ref s_type, value);
		}

		public bool NotNull
		{
			get => b_notNull;
			set => Freeze( this, ref b_notNull, value);
		}

		public object DefaultValue
		{
			get => m_defaultValue;
			set => Freeze( this, ref m_defaultValue, value);
		}

		public bool IsPrimaryKey
		{
			get => b_isPrimaryKey;
			set => Freeze( this, ref b_isPrimaryKey, value);
		}

		public string Table => s_tableName;

		public TableInfo(string table)
		{
			s_tableName = table;
		}
	}
}
