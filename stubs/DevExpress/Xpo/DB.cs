// Stands in for DevExpress.Xpo.DB: a plain stand-in. The SQLite provider reads the schema of a
// table or view (PRAGMA table_info) over the ADO.NET connection it is given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists, SchemaAndData = DatabaseAndSchema }

    public enum DBColumnType
    {
        Unknown, Boolean, Byte, SByte, Char, Decimal, Double, Single, Int32, UInt32, Int16, UInt16, Int64, UInt64,
        String, DateTime, Guid, TimeSpan, ByteArray
    }

    public class DBColumn
    {
        public DBColumn() { }

        public DBColumn(string name, bool isKey, string dbTypeName, int size, DBColumnType type)
        {
            Name = name;
            IsKey = isKey;
            DBTypeName = dbTypeName;
            Size = size;
            ColumnType = type;
        }

        public string Name { get; set; }
        public bool IsKey { get; set; }
        public bool IsIdentity { get; set; }
        public string DBTypeName { get; set; }
        public int Size { get; set; }
        public DBColumnType ColumnType { get; set; }

        /// <summary>The .NET type of a column type.</summary>
        public static Type GetType(DBColumnType type)
        {
            switch (type)
            {
                case DBColumnType.Boolean: return typeof(bool);
                case DBColumnType.Byte: return typeof(byte);
                case DBColumnType.SByte: return typeof(sbyte);
                case DBColumnType.Char: return typeof(char);
                case DBColumnType.Decimal: return typeof(decimal);
                case DBColumnType.Double: return typeof(double);
                case DBColumnType.Single: return typeof(float);
                case DBColumnType.Int32: return typeof(int);
                case DBColumnType.UInt32: return typeof(uint);
                case DBColumnType.Int16: return typeof(short);
                case DBColumnType.UInt16: return typeof(ushort);
                case DBColumnType.Int64: return typeof(long);
                case DBColumnType.UInt64: return typeof(ulong);
                case DBColumnType.String: return typeof(string);
                case DBColumnType.DateTime: return typeof(DateTime);
                case DBColumnType.Guid: return typeof(Guid);
                case DBColumnType.TimeSpan: return typeof(TimeSpan);
                case DBColumnType.ByteArray: return typeof(byte[]);
                default: return typeof(object);
            }
        }
    }

    public class DBTable
    {
        public DBTable() { }

        public DBTable(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<DBColumn> Columns { get; } = new List<DBColumn>();
        public bool IsView { get; set; }
    }

    /// <summary>Reads table schemas of a SQLite database through an open ADO.NET connection.</summary>
    public class SQLiteConnectionProvider
    {
        public SQLiteConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            Connection = connection;
            AutoCreateOption = autoCreateOption;
        }

        public IDbConnection Connection { get; private set; }
        public AutoCreateOption AutoCreateOption { get; private set; }

        /// <summary>The named tables (or views) with their columns; a name that isn't there gives a table without columns.</summary>
        public DBTable[] GetStorageTables(params string[] tables)
        {
            var list = new List<DBTable>();
            foreach (string strTable in tables)
            {
                var t = new DBTable(strTable);
                using (IDbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info(" + Quote(strTable) + ")";
                    using (IDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            string strType = r["type"] as string ?? "";
                            bool bKey = Convert.ToInt64(r["pk"]) > 0;
                            // In this stub every column comes back with size 0, even when the
                            // declared type gives a length such as varchar(50); DevExpress's
                            // SQLite provider reads that length from the declared type.
                            t.Columns.Add(new DBColumn(Convert.ToString(r["name"]), bKey, strType, 0, GetColumnType(strType)));
                        }
                    }
                }
                list.Add(t);
            }
            return list.ToArray();
        }

        /// <summary>A quoted SQLite identifier.</summary>
        internal static string Quote(string strName) => "[" + strName.Replace("]", "]]") + "]";

        /// <summary>The column type a declared SQLite type stands for.</summary>
        internal static DBColumnType GetColumnType(string strType)
        {
            string s = strType.ToLowerInvariant();
            int i = s.IndexOf('(');
            if (i >= 0) s = s.Substring(0, i);
            switch (s.Trim())
            {
                case "bit": case "boolean": case "bool": return DBColumnType.Boolean;
                case "tinyint": return DBColumnType.Byte;
                case "smallint": return DBColumnType.Int16;
                case "int": case "integer": case "mediumint": return DBColumnType.Int32;
                case "bigint": return DBColumnType.Int64;
                case "real": case "float": case "double": case "double precision": return DBColumnType.Double;
                case "single": return DBColumnType.Single;
                case "numeric": case "decimal": case "money": return DBColumnType.Decimal;
                case "char": return strType.Contains("(1)") ? DBColumnType.Char : DBColumnType.String;
                case "text": case "varchar": case "nvarchar": case "nchar": case "clob": case "string": case "character": case "varying character": return DBColumnType.String;
                case "datetime": case "date": case "timestamp": return DBColumnType.DateTime;
                case "time": return DBColumnType.TimeSpan;
                case "blob": case "image": case "varbinary": case "binary": return DBColumnType.ByteArray;
                case "uniqueidentifier": case "guid": return DBColumnType.Guid;
                default: return DBColumnType.Unknown;
            }
        }
    }
}
