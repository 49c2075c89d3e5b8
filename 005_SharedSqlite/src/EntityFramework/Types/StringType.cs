/*
 * Maps values to TEXT or VARCHAR columns. It accepts any VARCHAR variant when validating, sizes
 * VARCHAR from the Column length, and converts values to and from strings with the invariant
 * culture.
 */
using System;
using System.Globalization;
using System.Data;
using Shared.Core.Common;
using Shared.Core;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.EntityFramework.Pragma;

namespace Shared.Sqlite.EntityFramework.Types
{
	public class StringType : DataType
	{
		public StringType()
			: base( DbType.TEXT)
		{
		}

		public override void Validate(TableInfo info, IDbConnection connection)
		{
			// The exact "TEXT" or "VARCHAR" match is case-sensitive, while the StartsWith check
			// below also accepts forms such as "varchar(40)".
			switch (info.DbType)
			{
			case "TEXT":
			case "VARCHAR":
				return;
			}

			if (info.DbType.StartsWith( "VARCHAR", StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}

			base.Validate(info, connection);
		}

		/// <summary>
		/// A null col gives VARCHAR(255), a Length of 40 gives VARCHAR(40), and a Length of 0 or
		/// below gives the name of DbType instead.
		/// </summary>
		public override string DbTypeString(Column col)
		{
			if (col != null && col.Length <= 0)
			{
				return CoreTools.Name( DbType);
			}

			var len = col == null ? 255 : col.Length;
			return $"VARCHAR({len})";
		}

		protected override string ToSqlInternal(IDbCommand cmd, object value)
		{
			// Invariant culture keeps numbers and dates in the same text form on every machine.
			var str = Convert.ToString( value, CultureInfo.InvariantCulture);
			return AddParameter( cmd, str).ParameterName;
		}

		protected override object FromSqlInternal(IDataReader reader, int ordinal)
		{
			return Convert.ToString( reader.GetValue(ordinal), CultureInfo.InvariantCulture);
		}
	}
}
