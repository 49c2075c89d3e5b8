using Shared.Core.Common;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Mapping
{
    /// <summary>
    /// Describes one table mapping, pairing a map name with a database name and a list of column
    /// mappings, built on Freezable. The setters route through the base Freeze helper. Freeze wraps
    /// the column list read-only and freezes each column, so the list cannot be added to
    /// afterwards.
    /// </summary>
    public class DbMapTable : Freezable
    {
        string s_map;

        string s_to;

        /// <summary>
        /// A mutable List until Freeze replaces it with a read-only wrapper.
        /// </summary>
        IList<DbMapColumn> m_columns;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbMapTable()
        {
            m_columns = new List<DbMapColumn>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbMapColumn GetColumn(string name)
        {
            // Linear search matching on To, the database name, not on Map. The first match wins,
            // and null means no column has that name.
            foreach (DbMapColumn column in m_columns)
            {
                if (name == column.To)
                {
                    return column;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Freeze()
        {
            base.Freeze();

            // After wrapping, Add or Remove through Columns throws NotSupportedException. The
            // columns themselves are frozen one by one below.
            m_columns = new System.Collections.ObjectModel.ReadOnlyCollection<DbMapColumn>(m_columns);

            foreach (DbMapColumn c in m_columns)
            {
                c.Freeze();
            }
        }

        /// <summary>
        /// Map name.
        /// </summary>
        public string Map
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_map;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Freeze(this, ref s_map, value);
            }
        }

        /// <summary>
        /// Database name.
        /// </summary>
        public string To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_to;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Freeze(this, ref s_to, value);
            }
        }

        /// <summary>
        /// Column mapping.
        /// </summary>
        public IList<DbMapColumn> Columns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Before Freeze, callers fill the mapping by adding to this list directly.
                return m_columns;
            }
        }
    }
}
