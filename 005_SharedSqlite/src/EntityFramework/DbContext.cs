/*
 * Base class for a database context. On construction it finds each public read-write property
 * whose type is built from DbTable<>, works out that table's name, creates the table object, and
 * stores it both in the property and in m_tables. The constructor then calls Validate. A table
 * that raises SkipTable there is dropped and its property set to null. Only after that is m_tables
 * made read-only, so tables can be dropped only during construction. Subclasses supply
 * connections, commands and disconnecting through the abstract members.
 */
using Microsoft.Data.Sqlite;
using NetTopologySuite.IO;
using Shared.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Shared.Sqlite.EntityFramework.Annotations;
using Shared.Sqlite.Exceptions;
using Shared.Sqlite.EntityFramework.Mapping;

namespace Shared.Sqlite.EntityFramework
{
    public abstract class DbContext : IDisposable
    {
        #region Fields

        /// <summary>
        /// Maps each created table object to the property that holds it. It is a mutable Dictionary
        /// while the constructor runs and a read-only wrapper after it.
        /// </summary>
        protected readonly IDictionary<DbTable, PropertyInfo> m_tables;
        private readonly bool _bIsReadonly;
        private bool _bDisposed;
        private int _iDefaultSrid;
        private string _sConnectionString;

        #endregion

        #region Properties

        public abstract DbConnection GetConnection();

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bIsReadonly; }
        }

        public int DefaultSrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _iDefaultSrid; }
        }

        protected string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sConnectionString; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _sConnectionString = value; }
        }

        protected bool Disposed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bDisposed; }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DbContext(bool bIsReadonly, string connectionString, DbMapping mapping,
            EDbValidationStrategy strategy = EDbValidationStrategy.Validate,
            int iDefaultSrid = -1)
        {
            _iDefaultSrid = iDefaultSrid;
            _bIsReadonly = bIsReadonly;
            ConnectionString = connectionString;

            m_tables = new Dictionary<DbTable, PropertyInfo>();

            // GetProperties with no flags returns public properties only, and each one must also
            // be readable, writable and typed from DbTable<>.
            foreach (PropertyInfo property in this.GetType().GetProperties()
                .Select(p => new
                    {
                        p,
                        type = p.PropertyType
                    })
                .Where(a => a.p.CanRead)
                .Where(a => a.p.CanWrite)
                .Where(a => a.type.IsGenericType && a.type.GetGenericTypeDefinition() == typeof(DbTable<>))
                .Select(a => a.p))
            {
                string sTableName = property.Name;
                // SingleOrDefault throws if a property has more than one Table attribute. With
                // none, the property name is kept and bOptional stays false.
                Annotations.Table attribute = property.GetCustomAttributes(typeof(Annotations.Table), true).SingleOrDefault() as Annotations.Table;
                bool bOptional = false;
                if (attribute != null)
                {
                    if (!string.IsNullOrWhiteSpace(attribute.Name))
                    {
                        sTableName = attribute.Name;
                    }

                    bOptional = attribute.Optional;
                }

                // The name resolves in order: property name, then attribute Name, then the mapping
                // entry's Map. For example, property Users with attribute Name "user" and an entry
                // with To "user" and Map "user_v2" ends as "user_v2". table is null when mapping
                // is null or has no match.
                DbMapTable table = mapping?.GetTable(sTableName);

                if (table != null && !string.IsNullOrWhiteSpace(table.Map))
                {
                    sTableName = table.Map;
                }

                object[] parameters = { sTableName, this, table, bOptional };
                // The DbTable<> type needs a non-public instance constructor that accepts name,
                // context, mapping entry (possibly null) and optional flag, in that order.
                object value = Activator.CreateInstance(property.PropertyType, BindingFlags.NonPublic | BindingFlags.Instance, null, parameters, null);

                property.SetValue(this, value);

                m_tables.Add(value as DbTable, property);
            }

            // This runs before the read-only wrap below, so a SkipTable here removes the table
            // instead of propagating.
            this.Validate(strategy);

            m_tables = new ReadOnlyDictionary<DbTable, PropertyInfo>(m_tables);
            CoreTools.GetLogger(this).DebugFormat("DbContext created: {0}", connectionString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Validate(EDbValidationStrategy strategy)
        {
            // Only Validate is handled; any other value throws, including when passed to the
            // constructor.
            switch (strategy)
            {
                case EDbValidationStrategy.Validate:
                    using (DbConnection connection = this.GetConnection())
                    {
                        // ToList takes a snapshot, so removing entries inside the loop does not
                        // break enumeration.
                        foreach (var kv in m_tables.ToList())
                        {
                            try
                            {
                                kv.Key.Validate(this, strategy, connection);
                            }
                            catch (SkipTable)
                            {
                                // Once the table set is fixed, a skipped table cannot be removed.
                                if (m_tables.IsReadOnly)
                                {
                                    throw;
                                }

                                kv.Value.SetValue(this, null);
                                m_tables.Remove(kv);
                            }
                        }
                    }

                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(strategy));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            // Only records disposal; nothing is released here.
            _bDisposed = true;
        }

        internal abstract IDbCommand CreateUnboundCommand();

        public abstract void Disconnect();
    }
    // DbContext
}
