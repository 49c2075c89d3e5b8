using log4net;
using log4net.Repository.Hierarchy;
using Shared.Core;
using Shared.Core.Common;
using Shared.Core.Exceptions;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.EntityFramework.Mapping;
using Shared.Sqlite.EntityFramework.Pragma;
using Shared.Sqlite.EntityFramework.Types;
using Shared.Sqlite.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework {
    /// <summary>
    /// Typed table whose columns come from T's properties; T needs a public parameterless
    /// constructor because Deserialize creates each row object with new T().
    /// </summary>
    public class DbTable<T> : DbTable where T : class, new() {
        /// <summary>
        /// Holds the mapping from reader ordinal to column and DataType for one result set, so
        /// Deserialize resolves column names only on the first row; use a new instance per reader,
        /// since ordinals depend on that reader's column layout.
        /// </summary>
        public class DeserializeCache
        {
            public bool IsInitialized { get; private set; }
            public IDictionary<int, Pair<DbColumn, DataType>> Columns { get; private set; }
            public IDictionary<int, Pair<TableInfo, DataType>> UnmappedColumns { get; private set; }

            /// <summary>
            /// Wraps both maps in read-only views and sets IsInitialized last, so the cache counts
            /// as ready only once both maps are present.
            /// </summary>
            public void Initialize(IDictionary<int, Pair<DbColumn, DataType>> dictColumns,
                IDictionary<int, Pair<TableInfo, DataType>> dictUnmappedColumns)
            {
                Columns = new ReadOnlyDictionary<int, Pair<DbColumn, DataType>>(dictColumns);
                UnmappedColumns = new ReadOnlyDictionary<int, Pair<TableInfo, DataType>>(dictUnmappedColumns);
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Mapped columns in property order; replaced by a read-only wrapper at the end of the
        /// constructor.
        /// </summary>
        private readonly IList<DbColumn> m_columns;
        /// <summary>
        /// Subset of m_columns flagged IsPrimaryKey, used to build the WHERE clause of Get, Exists,
        /// Update and Remove.
        /// </summary>
        private readonly IList<DbColumn> m_primaryKeys;
        private readonly IList<TableInfo> m_unmappedColumns;
        private readonly bool _bIsOptional;
        /// <summary>
        /// Property marked with the UnmappedColumns attribute, which receives a name-to-value
        /// dictionary of the unmapped columns; null when T has no such property.
        /// </summary>
        private readonly PropertyInfo _unmappedColumnsProperty;
        /// <summary>
        /// Looks up a column by its PropertyInfo for TryGetColumn and GetColumnName.
        /// </summary>
        private readonly IDictionary<PropertyInfo, DbColumn> m_columnBinding;
        private readonly DbContext m_context;
        /// <summary>
        /// Null until Validate succeeds, so Get, Exists and GetAll need a validated table.
        /// </summary>
        private string m_selectAll;

        public IList<DbColumn> Columns {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_columns; }
        }

        public IList<DbColumn> PrimaryKeys {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_primaryKeys; }
        }

        public DbContext Context {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_context; }
        }

        public string SelectAll {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_selectAll; }
        }

        /// <summary>
        /// True only when T has an UnmappedColumns property and Validate has found extra database
        /// columns; before Validate it is always false.
        /// </summary>
        public bool LoadUnmappedColumns {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _unmappedColumnsProperty != null && m_unmappedColumns.Count > 0; }
        }

        /// <summary>
        /// Reads T's properties once and builds the column lists; a ValidationException is thrown
        /// if more than one property carries the UnmappedColumns attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DbTable(string name, DbContext context, DbMapTable mapping, bool bIsOptional) {
            try {
                m_columns = new List<DbColumn>();
                m_primaryKeys = new List<DbColumn>();
                m_columnBinding = new ConcurrentDictionary<PropertyInfo, DbColumn>();
                m_unmappedColumns = new List<TableInfo>();
                m_context = context;
                Name = name;
                _bIsOptional = bIsOptional;
                // Only properties with both a getter and a setter take part, since columns are
                // both read for SQL and written during deserialization.
                foreach (PropertyInfo p in typeof(T).GetProperties().Select(p => new {p, type = p.PropertyType})
                    .Where(a => a.p.CanRead).Where(a => a.p.CanWrite).Select(a => a.p)) {
                    if (p.GetCustomAttributes(typeof(Ignore), true).Length != 0) {
                        continue;
                    }
                    // The unmapped-columns property never becomes a DbColumn, so it is not part of
                    // inserts, updates or CREATE TABLE.
                    if (p.GetCustomAttributes(typeof(UnmappedColumns), true).Length != 0) {
                        if (_unmappedColumnsProperty != null) {
                            throw new ValidationException("Cannot define multiple unmappedColumn properties.");
                        }
                        _unmappedColumnsProperty = p;
                    } else {
                        // Each remaining property becomes one DbColumn built with the table
                        // mapping, and is registered both in order and by PropertyInfo.
                        DbColumn column = new DbColumn(p, mapping);
                        m_columns.Add(column);
                        m_columnBinding[p] = column;
                        if (column.IsPrimaryKey) {
                            m_primaryKeys.Add(column);
                        }
                    }
                }

                // Wrapping happens after the loop because the loop still adds to the plain lists.
                m_columns = new ReadOnlyCollection<DbColumn>(m_columns);
                m_primaryKeys = new ReadOnlyCollection<DbColumn>(m_primaryKeys);
            }
            catch (Exception ) {
                // Stops in an attached debugger before rethrowing; the bare throw keeps the
                // original stack trace.
                if (Debugger.IsAttached) {
                    Debugger.Break();
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the database name of the column behind a property expression such as x =&gt;
        /// x.Id, or null if that property is not a mapped column (for example one marked Ignore).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetColumnName<TP>(Expression<Func<T, TP>> propertyExpression) {
            SelectedProperty<T, TP> property = CoreTools.GetProperty<T, TP>(propertyExpression);
            // Nested paths such as x => x.Child.Id are rejected, because only T's own properties
            // have columns.
            if (!property.AreParentAndRootTheSame) {
                throw new ArgumentException("Only columns of the table itself are allowed.");
            }

            DbColumn column;
            if (!TryGetColumn(property.Property, out column)) {
                return null;
            }

            return column.Name;
        }

        /// <summary>
        /// Starts a SELECT query builder on a command from the context that is not yet bound to a
        /// connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbQueryBuilder<T> Select() {
            return new DbQueryBuilder<T>(this, m_context.CreateUnboundCommand(), EDbQueryType.Select);
        }

        /// <summary>
        /// Starts an UPDATE query builder that carries obj as the source of the values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbQueryBuilder<T> UpdateQuery(T obj) {
            return new DbQueryBuilder<T>(this, m_context.CreateUnboundCommand(), EDbQueryType.Update, obj);
        }

        /// <summary>
        /// Only properties that became DbColumns are found; ignored and unmapped-columns properties
        /// return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetColumn(PropertyInfo info, out DbColumn column) {
            return m_columnBinding.TryGetValue(info, out column);
        }

        /// <summary>
        /// Linear scan with an exact, case-sensitive name comparison; the first column with that
        /// name wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetColumn(string name, out DbColumn column) {
            foreach (DbColumn dbColumnInterface in m_columns) {
                if (dbColumnInterface.Name == name) {
                    column = dbColumnInterface;
                    return true;
                }
            }

            column = null;
            return false;
        }

        /// <summary>
        /// Builds one T from the reader's current row; the cache passed in decides which ordinals
        /// feed which properties, and it is filled from the first row it sees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Deserialize(IDataReader reader, DeserializeCache cache) {
            T obj = new T();
            // The first call for a result set resolves each reader column by name; reader columns
            // that match neither a mapped nor a known unmapped column are left out of both maps
            // and skipped on every row.
            if (!cache.IsInitialized) {
                Dictionary<int, Pair<DbColumn, DataType>>
                    dictColumns = new Dictionary<int, Pair<DbColumn, DataType>>();
                Dictionary<int, Pair<TableInfo, DataType>>
                    dictUnmappedColumns = new Dictionary<int, Pair<TableInfo, DataType>>();
                for (int i = 0; i < reader.FieldCount; i++) {
                    string name = reader.GetName(i);
                    // Mapped columns take precedence: a name matching a property never goes to the
                    // unmapped map.
                    DbColumn column = m_columns.FirstOrDefault(p => p.Name == name);
                    if (column != null) {
                        dictColumns[i] = new Pair<DbColumn, DataType>(column, column.DataType);
                    }
                    else if (LoadUnmappedColumns) {
                        Dictionary<string, object> dictValueByName = new Dictionary<string, object>();
                        // Only names that Validate recorded as unmapped are loaded; other unknown
                        // reader columns are ignored.
                        TableInfo unmappedColumn = m_unmappedColumns.FirstOrDefault(p => p.Name == name);
                        if (unmappedColumn != null) {
                            // An unmapped column whose SQL type yields no DataType is dropped,
                            // because there would be no way to convert its value.
                            DataType dt = DataType.GetTypeFromSql(unmappedColumn);
                            if (dt != null) {
                                dictUnmappedColumns[i] = new Pair<TableInfo, DataType>(unmappedColumn, dt);
                            }
                        }

                        _unmappedColumnsProperty.SetValue(obj, dictValueByName);
                    }
                }

                // From here on every row of this result set reuses the same ordinal maps, so the
                // reader's column layout must not change between rows.
                cache.Initialize(dictColumns, dictUnmappedColumns);
            }

            // Each mapped value is converted by its column's DataType from the ordinal recorded in
            // the cache and written into the new object.
            foreach (KeyValuePair<int, Pair<DbColumn, DataType>> kvp in cache.Columns) {
                Pair<DbColumn, DataType> element = kvp.Value;
                element.V1.SetValue(obj, element.V2.FromSql(reader, kvp.Key));
            }

            // A fresh dictionary is built for every row, so objects never share their unmapped
            // values; for a row with Extra = 5 the property receives {"Extra": 5}.
            if (LoadUnmappedColumns) {
                Dictionary<string, object> dictValueByName = new Dictionary<string, object>();
                foreach (KeyValuePair<int, Pair<TableInfo, DataType>> kvp in cache.UnmappedColumns) {
                    Pair<TableInfo, DataType> unmappedColumn = kvp.Value;
                    dictValueByName[unmappedColumn.V1.Name] = unmappedColumn.V2.FromSql(reader, kvp.Key);
                }

                _unmappedColumnsProperty.SetValue(obj, dictValueByName);
            }

            return obj;
        }

        /// <summary>
        /// Opens a connection from the context for a single insert and disposes it afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(T element) {
            using (DbConnection connection = m_context.GetConnection()) {
                Add(element, connection);
            }
        }

        /// <summary>
        /// Inserts every mapped column, primary keys included, in m_columns order; for columns Id
        /// and Name the text has the form INSERT INTO T(Id, Name) VALUES (v1, v2) with each v
        /// rendered by DataType.ToSql.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(T element, IDbConnection con) {
            string keys = "";
            string values = "";
            using (IDbCommand cmd = con.CreateCommand()) {
                // build keys / values string
                foreach (DbColumn column in m_columns) {
                    // Keys and values are appended in the same loop, so their positions always
                    // line up.
                    keys = CoreTools.AppendCsv(keys, column.Name);
                    values = CoreTools.AppendCsv(values, column.DataType.ToSql(cmd, column.GetValue(element)));
                }

                // assemble command string
                cmd.CommandText = "INSERT INTO " + Name + "(" + keys + ") VALUES (" + values + ");";

                // execute command
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens a connection from the context for one lookup by primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Get(T element) {
            using (DbConnection connection = m_context.GetConnection()) {
                return Get(element, connection);
            }
        }

        /// <summary>
        /// Reads the row whose primary key values equal those in element and returns it as a new
        /// object, or null if there is no such row; only the first row is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Get(T element, IDbConnection con) {
            using (IDbCommand cmd = con.CreateCommand()) {
                // Every primary key column is joined with AND; with keys A and B the clause reads
                // A = x AND B = y.
                string where = string.Join(" AND ",
                    m_primaryKeys.Select(
                        dbColumn => String.Format("{0} = {1}", dbColumn.Name, dbColumn.DataType.ToSql(cmd, dbColumn.GetValue(element)))));
                cmd.CommandText = String.Format("{0} WHERE {1}", m_selectAll, where);
                // The reader is opened with SequentialAccess, which tells the provider to read
                // each row's fields in ordinal order.
                using (IDataReader r = cmd.ExecuteReader(CommandBehavior.SequentialAccess)) {
                    DeserializeCache cache = new DeserializeCache();
                    if (r.Read()) {
                        return Deserialize(r,cache);
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Lazy: the query runs on the first MoveNext, and the command and reader stay open until
        /// enumeration ends or the enumerator is disposed, so the connection must remain open until
        /// then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<T> GetAll(IDbConnection con) {
            using(IDbCommand command = con.CreateCommand()) {
                command.CommandText = String.Format("{0}", m_selectAll);
                using (IDataReader data = command.ExecuteReader(CommandBehavior.SequentialAccess)) {
                    // One cache serves all rows of this reader, so names are resolved only once.
                    DeserializeCache cache = new DeserializeCache();
                    while (data.Read()) {
                        yield return Deserialize(data, cache);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same key lookup as Get but only reports whether a row came back, without
        /// deserializing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Exists(T element, IDbConnection con) {
            using (IDbCommand cmd = con.CreateCommand()) {
                string where = string.Join(" AND ",
                    m_primaryKeys.Select(
                        dbColumn => String.Format("{0} = {1}", dbColumn.Name, dbColumn.DataType.ToSql(cmd, dbColumn.GetValue(element)))));
                cmd.CommandText = String.Format("{0} WHERE {1}", m_selectAll, where);
                using(IDataReader r = cmd.ExecuteReader(CommandBehavior.SequentialAccess)) {
                    return r.Read();
                }
            }
        }

        /// <summary>
        /// The existence check and the following insert or update run as two separate commands on
        /// the given connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddOrUpdate(T element, IDbConnection con) {
            if (Exists(element, con)) {
                Update(element, con);
            } else {
                Add(element, con);
            }
        }

        /// <summary>
        /// Writes all non-key columns of element to the row that matches its primary key values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(T element, IDbConnection con) {
            string values = "";

            using (IDbCommand cmd = con.CreateCommand()) {
                foreach (DbColumn column in m_columns) {
                    // Key columns only appear in the WHERE clause. If every column is a key, there
                    // is nothing to set and no statement runs.
                    if (!column.IsPrimaryKey)
                        values = CoreTools.AppendCsv(values, String.Format("{0} = {1}", column.Name, column.DataType.ToSql(cmd, column.GetValue(element))));
                }

                if (string.IsNullOrEmpty(values)) {
                    return;
                }

                // The key values come from element too, so this cannot change a row's key; a
                // changed key addresses a different row.
                String where = string.Join(" AND ",
                    m_primaryKeys.Select(
                        dbColumn => String.Format("{0} = {1}", dbColumn.Name, dbColumn.DataType.ToSql(cmd, dbColumn.GetValue(element)))));

                // assemble command string
                cmd.CommandText = $"UPDATE {Name} SET {values} WHERE {where}";

                // execute command
                cmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Deletes the row that matches element's primary key values and returns the affected-row
        /// count from ExecuteNonQuery, 0 when nothing matched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Remove(T element, IDbConnection con) {
            using (IDbCommand cmd = con.CreateCommand()) {
                String where = string.Join(" AND ",
                    m_primaryKeys.Select(
                        dbColumn => String.Format("{0} = {1}", dbColumn.Name, dbColumn.DataType.ToSql(cmd, dbColumn.GetValue(element)))));

                cmd.CommandText = String.Format("DELETE FROM {0} WHERE {1}", Name, where);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the delete in its own transaction on a fresh connection; if ClearTable throws,
        /// Commit is never reached and disposing the transaction discards it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ClearTable() {
            using (DbConnection connection = m_context.GetConnection()) {
                using (IDbTransaction transaction = connection.BeginTransaction()) {
                    int result = ClearTable(connection);
                    transaction.Commit();
                    return result;
                }
            }
        }

        /// <summary>
        /// Deletes all rows in the table but keeps the table itself; returns the affected-row count
        /// from ExecuteNonQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ClearTable(IDbConnection connection) {
            using (IDbCommand cmd = connection.CreateCommand()) {
                cmd.CommandText = String.Format("DELETE FROM {0}", Name);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the column list for reads: mapped columns pass through DataType.SqlSelect, and
        /// unmapped columns found by Validate are appended by plain name; if SqlSelect returned the
        /// plain names Id and Name and Extra were unmapped, the result would be SELECT Id, Name,
        /// Extra FROM T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreateSelectAll() {
            List<string> columns = m_columns.Select(dbColumn => dbColumn.DataType.SqlSelect(dbColumn.Name)).ToList();
            if (LoadUnmappedColumns) {
                columns.AddRange(m_unmappedColumns.Select(unmappedColumn => unmappedColumn.Name));
            }

            return string.Format("SELECT {0} FROM {1}", string.Join(", ", columns), Name);
        }

        /// <summary>
        /// Yields the statements that create the table, lazily: first CREATE TABLE IF NOT EXISTS
        /// with all non-geometry columns, then two statements for each geometry column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IEnumerable<string> CreateTableSql() {
            string query = "CREATE TABLE IF NOT EXISTS " + Name + "(";

            // Columns-Section of the query
            List<DbColumn> specialColumns = new List<DbColumn>();

            // for each column of this table
            bool isFirstColumnProcessed = true;
            // Collects the names of the primary key columns that are not auto-increment,
            // comma-separated, for a composite PRIMARY KEY clause.
            string singlePrimaryKey = string.Empty;
            foreach (DbColumn column in m_columns) {
                // geometry columns can be only implemented via AddGeometryColumn
                if (column.DataType is GeometryType) {
                    specialColumns.Add(column);
                    continue;
                }

                // append comma after first column
                if (!isFirstColumnProcessed) {
                    query = query + ", ";
                }
                else {
                    isFirstColumnProcessed = false;
                }

                // append this column
                query = query + column.Name + " " + column.DbTypeString;
                // An auto-increment key is declared inline, for example Id INTEGER PRIMARY KEY
                // AUTOINCREMENT, and is not added to the table-level key list.
                if (column.IsAutoIncrement && column.IsPrimaryKey) {
                    query = query + " PRIMARY KEY AUTOINCREMENT";
                }
                else {
                    // Key columns are always declared NOT NULL even when the column itself does
                    // not ask for it.
                    if (column.NotNull || column.IsPrimaryKey)
                        query = query + " NOT NULL";
                    if (column.IsPrimaryKey) {
                        if (String.IsNullOrWhiteSpace(singlePrimaryKey)) {
                            singlePrimaryKey = column.Name;
                        }
                        else {
                            singlePrimaryKey = singlePrimaryKey + ", " + column.Name;
                        }
                    }
                } // else
            } // foreach

            // wrap up this query
            if (!string.IsNullOrWhiteSpace(singlePrimaryKey)) {
                // With keys A and B the statement ends in , PRIMARY KEY (A, B)); and with no such
                // keys the clause is left out.
                query = query + ", PRIMARY KEY (" + singlePrimaryKey + ")";
            }

            query = query + ");";
            // The CREATE TABLE statement comes first because the geometry statements that follow
            // refer to the existing table.
            yield return query;

            // append possible geometry columns
            foreach (DbColumn column in specialColumns) {
                GeometryType gt = column.DataType as GeometryType;
                if (gt == null)
                    throw new InvalidDataException("Internal error - DbColumn " + column.DataType.GetType().Name);
                // Geometry columns are added through the AddGeometryColumn SQL function; an SRID
                // of 0 or below falls back to the context's DefaultSrid, and NotNull is passed as
                // 1 or 0.
                query = string.Format("SELECT AddGeometryColumn('{0}','{1}',{2},'{3}','{4}',{5})",
                    new object[] {Name, column.Name, (gt.SRID > 0) ? gt.SRID : Context.DefaultSrid, gt.GeomType, gt.DimensionModel, (column.NotNull) ? 1 : 0 });
                yield return query;

                // Each geometry column also gets a spatial index through the CreateSpatialIndex
                // SQL function.
                query = string.Format("SELECT CreateSpatialIndex('{0}','{1}')", Name, column.Name);
                yield return query;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<TableInfo> GetTableInfo(IDbConnection connection) {
            using (IDbCommand cmd = connection.CreateCommand()) {
                // execute the command
                cmd.CommandText = string.Format("PRAGMA table_info({0});", Name);
                using (IDataReader r = cmd.ExecuteReader()) {
                    // for each reported table column
                    while (r.Read()) {
                        TableInfo ti = new TableInfo(Name) {
                            CID = Convert.ToInt32(r.GetValue(0)), // cid
                            Name = r.GetString(1), // name
                            DbType = r.GetString(2), // type
                            NotNull = Convert.ToBoolean(r.GetValue(3)), // notnull
                            DefaultValue = r.GetValue(4), // dflt_value
                            IsPrimaryKey = Convert.ToBoolean(r.GetValue(5)) // pk
                        };
                        // Each TableInfo is frozen before it is handed out.
                        ti.Freeze();
                        yield return ti;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the database table against the mapped columns, creates the table when needed and
        /// allowed, records unmapped columns, and finally builds SelectAll; every other read
        /// depends on this having run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Validate(DbContext ctx, EDbValidationStrategy strategy, IDbConnection connection) {
            // Returns the mapped columns that the database lacks. An empty list means all were
            // found. A full list means none were found, which is treated as a missing table. A
            // partial list throws InvalidDataException. For mapped columns Id and Name, a table
            // with only Id fails on Name.
            Func<List<DbColumn>> validate = () => {
                // initialze list of all columns
                List<DbColumn> columns = new List<DbColumn>(Columns);

                // number of columns before checks
                int nCount = columns.Count;

                // for each column in the actual database table
                foreach (TableInfo info in GetTableInfo(connection)) {
                    // remove the found columns from the list of "to be created columns"
                    DbColumn column = null;
                    foreach (DbColumn p in columns) {
                        if (p.Name == info.Name) {
                            column = p;
                            break;
                        }
                    }

                    if (column != null) {
                        columns.Remove(column);
                        column.Validate(info, connection);
                    }
                    else {
                        // add as unmapped column which will be loaded
                        m_unmappedColumns.Add(info);
                        // Database columns with no property never fail validation; they are kept
                        // in m_unmappedColumns and only read when T has an UnmappedColumns
                        // property.
                        LogManager.GetLogger(GetType()).Warn($"Unmapped column {Name}.{info.Name} wil be added to the result.");
                    }
                }

                // did the list of columns change?
                if (columns.Count < nCount && columns.Count > 0) {
                    // some but not all columns were found - the existing table does not match
                    throw new InvalidDataException(string.Format("Table {0} in database does not match, column {1} not found",
                        Name, columns.First().Name));
                }

                // Matched columns are also checked one by one by DbColumn.Validate against their
                // database definition.
                return columns;
            };

            // validate this table
            List<DbColumn> columns = validate();

            // A non-empty list here means none of the columns were found, since partial matches
            // have already thrown.
            if (columns != null && columns.Count > 0) {
                // The table is created only on a writable context and only for tables that are not
                // optional; an optional table is never created here.
                if (!ctx.IsReadOnly && !_bIsOptional) {
                    // no column was found -> the table does not exist yet
                    // create the table in the database
                    foreach (string query in CreateTableSql()) {
                        using (IDbCommand cmd = connection.CreateCommand()) {
                            cmd.CommandText = query;
                            cmd.ExecuteNonQuery();
                        } // using
                    } // foreach

                    // try to validate this table again after it was created
                    columns = validate();
                } // if

                // if the list of columns is still non-empty ...
                if (columns != null && columns.Count > 0) {
                    // optional tables are skipped
                    if (_bIsOptional) {
                        // An optional table that is missing signals SkipTable; a required table
                        // that is still missing raises ValidationException.
                        throw new SkipTable();
                    }
                    // ...the table could not be validated
                    throw new ValidationException("Table does not match the definition.");
                }
            }
            // Built last, after m_unmappedColumns is complete, so the SELECT includes the unmapped
            // columns found above.
            m_selectAll = CreateSelectAll();
        }
    } // DbTable
} // namespace
