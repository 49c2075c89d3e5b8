/*
 * Describes how one entity property maps to a database column, built once from the property's
 * attributes and an optional table mapping and then used to read, write and render that property's
 * value. The constructor settles the column name, null rule, key flags and DataType; Validate
 * checks them against a TableInfo, and GetValue, SetValue and ValueToSql reach the value by
 * reflection through the stored PropertyInfo.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Shared.Core;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.EntityFramework.Mapping;
using Shared.Sqlite.EntityFramework.Pragma;
using Shared.Sqlite.EntityFramework.Types;

namespace Shared.Sqlite.EntityFramework
{
	public class DbColumn
	{
		private string _name = null;
		private bool _isPrimaryKey = false;
		private bool _isAutoIncrement = false;
		private bool _notNull = false;
		private DataType _dataType = null;

		/// <summary>
		/// Kept so value access and DbTypeString can reread the property and its attributes later.
		/// </summary>
		private readonly PropertyInfo m_propertyInfo;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_name = value;
			}
		}

		public bool IsPrimaryKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isPrimaryKey;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_isPrimaryKey = value;
			}
		}

		public bool IsAutoIncrement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _isAutoIncrement;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_isAutoIncrement = value;
			}
		}

		public bool NotNull
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _notNull;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_notNull = value;
			}
		}

		public DataType DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dataType;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				_dataType = value;
			}
		}

		public string DbTypeString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Rereads the Column attribute on every call and passes null when the property has
				// none; SingleOrDefault throws if more than one is found.
				return DataType.DbTypeString(m_propertyInfo.GetCustomAttributes(typeof(Column), true).SingleOrDefault() as Column);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DbColumn(PropertyInfo propertyInfo, DbMapTable mapping) : base()
		{
			m_propertyInfo = propertyInfo;

			// Name starts as the property name and can be overridden twice: first by Column.Name,
			// then by a mapping entry looked up under that new name. Example: property UserId with
			// Column.Name "user_id" and a mapping entry for "user_id" whose Map is "uid" ends up
			// named "uid".
			Name = propertyInfo.Name;
			// Without a Column attribute, NotNull follows the CLR type's nullability; with one,
			// the attribute's NotNull value replaces it.
			NotNull = !DataType.IsNullable(propertyInfo.PropertyType);
			
			var columnAttribute = propertyInfo.GetCustomAttributes(typeof(Column), true).SingleOrDefault() as Column;
			if (columnAttribute != null)
			{
				if (!string.IsNullOrWhiteSpace(columnAttribute.Name))
				{
					Name = columnAttribute.Name;
				}

				// The mapping is consulted only when a Column attribute exists and is skipped when
				// mapping is null; a blank Map keeps the current name.
				var jMapping = mapping?.GetColumn(Name);
				if (jMapping != null && !string.IsNullOrWhiteSpace(jMapping.Map))
				{
					Name = jMapping.Map;
				}

				NotNull = columnAttribute.NotNull;
			}

			// Key flags come purely from attribute presence, independent of any Column attribute.
			IsPrimaryKey = propertyInfo.GetCustomAttributes(typeof(PrimaryKey), true).Length > 0;
			IsAutoIncrement = propertyInfo.GetCustomAttributes(typeof(AutoIncrement), true).Length > 0;

			DataType = DataType.GetType(propertyInfo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Validate(TableInfo info, IDbConnection con)
		{
			// Only the primary-key flag is compared here; DataType.Validate is not reached when it
			// differs.
			if (info.IsPrimaryKey != IsPrimaryKey)
			{
				throw new InvalidDataException(string.Format("Column '{0}' PrimaryKey does not match!", Name));
			}

			DataType.Validate(info, con);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetValue(object obj)
		{
			return m_propertyInfo.GetValue(obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(object obj, object value)
		{
			m_propertyInfo.SetValue(obj, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ValueToSql(IDbCommand cmd, object obj)
		{
			// Reads the current property value from obj and passes it, with cmd, to the column's
			// DataType for rendering.
			return DataType.ToSql(cmd, m_propertyInfo.GetValue(obj));
		}
	}
}
