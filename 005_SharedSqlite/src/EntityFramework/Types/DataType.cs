/*
 * Base class for the column-type handlers that turn .NET values into SQL fragments and read them
 * back, plus the lookups that choose a handler. Writes go through ToSql, which parameterizes nulls
 * and otherwise defers to the subclass. Reads go through FromSql, which maps database nulls to
 * null before the subclass sees the value. GetType picks a handler from a CLR type, GetTypeFromSql
 * picks one from a declared column type, and Validate checks a handler against an existing column.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using GeoAPI.Geometries;
using log4net;
using Shared.Core;
using Shared.Core.Helper;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.EntityFramework.Pragma;

namespace Shared.Sqlite.EntityFramework.Types
{
    public abstract class DataType
    {
        public DbType DbType { get; protected set; }

        protected DataType(DbType dbType)
        {
            DbType = dbType;
        }

        public static string GetParameter(int ordinal)
        {
            return $"@p{ordinal}";
        }

        public virtual string DbTypeString(Column col)
        {
            return DbType.Name();
        }

        public static IDbDataParameter AddParameter(IDbCommand cmd, object value)
        {
            // The name comes from the current parameter count, so a command that already has two
            // parameters gets "@p2"; names stay unique only while parameters are appended and
            // never removed.
            string strParameter = GetParameter(cmd.Parameters.Count);

            var cmdParam = cmd.CreateParameter();
            cmdParam.ParameterName = strParameter;
            cmdParam.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(cmdParam);
            return cmdParam;
        }

        public string ToSql(IDbCommand cmd, object value)
        {
            // Nulls never reach ToSqlInternal, so subclasses can assume a value is present.
            if (value == null)
                return AddParameter(cmd, null).ParameterName;
            return ToSqlInternal(cmd, value);
        }

        public object FromSql(IDataReader reader, int ordinal)
        {
            try
            {
                if (reader.IsDBNull(ordinal))
                    return null;

                if (reader.GetValue(ordinal) == DBNull.Value)
                    return null;

                return FromSqlInternal(reader, ordinal);
            } catch (FormatException fe)
            {
                return null;
            }
        }

        public virtual void Validate(TableInfo info, IDbConnection connection)
        {
            // Compares the enum member name with the declared column type text exactly, so case
            // and size suffixes count; only REAL handlers also accept INT, FLOAT and DOUBLE
            // columns.
            if (DbType.ToString() != info.DbType)
            {
                switch (info.DbType)
                {
                    case "INT" when DbType == DbType.REAL:
                    case "FLOAT" when DbType == DbType.REAL:
                    case "DOUBLE" when DbType == DbType.REAL:
                    case "REAL" when DbType == DbType.REAL:
                            break;
                    default:
                        if (Debugger.IsAttached)
                            Debugger.Break();

                        throw new InvalidDataException($"expected DbType: {DbType} actual: {info.DbType}");
                }
            }
        }

        protected abstract string ToSqlInternal(IDbCommand cmd, object value);
        protected abstract object FromSqlInternal(IDataReader reader, int ordinal);

        public virtual string SqlSelect(string name)
        {
            return name;
        }

        public static bool IsSameOrSubclass(Type potentialBase, Type potentialDescendant)
        {
            return potentialDescendant.IsSubclassOf(potentialBase)
                || potentialDescendant == potentialBase;
        }

        public static bool IsNullable(Type type)
        {
            return type.IsClass || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

    	public static DataType GetTypeFromSql(TableInfo info)
    	{
    		// Upper-casing first lets "text" match TEXT and "varchar(50)" match the VARCHAR prefix
    		// below.
    		var strDbType = info.DbType.ToUpperInvariant();
    		switch (strDbType)
    		{
    			case "INTEGER":
    				return GetType(null, typeof(int));
    			case "FLOAT":
    			case "DOUBLE":
    			case "REAL":
    				return GetType(null, typeof(double));
    			// An INT column resolves to the float handler, which fits Validate letting REAL
    			// handlers sit on INT columns.
    			case "INT":
    				return GetType(null, typeof(float));
    			case "DATETIME":
    			case "DATE":
    				return GetType(null, typeof(DateTime));
    			case "TEXT":
    				return GetType(null, typeof(string));
    		}

    		if (strDbType.StartsWith("VARCHAR"))
    			return GetType(null, typeof(string));
			
    		if(Debugger.IsAttached)
				Debugger.Break();

    		// Unmatched names are logged and return null, so callers must handle a missing
    		// handler.
    		LogManager.GetLogger(typeof(DataType)).Error("Unknow Db type: " + strDbType);

    		return null;
    	}

		public static DataType GetType(PropertyInfo propertyInfo, Type nullable = null, object value = null)
        {
            // The runtime type of value wins over the explicit type, which wins over the property
            // type; if all three are missing, the null handler is returned.
            var type = value?.GetType() ?? nullable ?? propertyInfo?.PropertyType;
            if (type == null)
                return FServices.GetService<NullType>();

            // Among primitives, only short, int, long, bool, double and float are mapped; others
            // such as byte fall through to the exception.
            if (type.IsPrimitive)
            {
                if (type == typeof(short))
                    return FServices.GetService<Int16Type>();
                if (type == typeof(int))
                    return FServices.GetService<Int32Type>();
                if (type == typeof(long))
                    return FServices.GetService<Int64Type>();
                if (type == typeof(bool))
                    return FServices.GetService<BooleanType>();
                if (type == typeof(double))
                    return FServices.GetService<DoubleType>();
                if (type == typeof(float))
                    return FServices.GetService<FloatType>();
            } else
            {
                if (type.IsEnum)
                    return new EnumType(type);
                if (type == typeof(Guid))
                    return FServices.GetService<GuidType>();
                if (type == typeof(string))
                    return FServices.GetService<StringType>();
                if (type == typeof(decimal))
                    return FServices.GetService<DecimalType>();
                if (type == typeof(DateTime))
                    return FServices.GetService<DateTimeType>();
                if (type == typeof(byte[]))
                    return FServices.GetService<BlobType>();
                if (typeof(IGeometry).IsAssignableFrom(type))
                {
                    // With no sample value the geometry handler is built from the property,
                    // otherwise from the value.
                    if (value == null)
                        return new GeometryType(propertyInfo);
                    return new GeometryType(value);
                }

                if (typeof(Stream).IsAssignableFrom(type))
                    return FServices.GetService<StreamType>();

                // IsNullable is also true for any class. For Nullable<T> the underlying type is
                // resolved again, e.g. int? becomes int and yields the Int32 handler. An unmatched
                // class passed without the nullable argument has no underlying type and falls
                // through to the exception.
                if (IsNullable(type))
                {
                    var nullableType = Nullable.GetUnderlyingType(type);
                    if (nullableType != nullable)
                        return GetType(propertyInfo, nullableType, value);
                }
            }
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
            throw new InvalidDataException("unknown type: " + type);
        }
    }
}
