/*
 * Holds the table mapping entries that a context looks up by name while it is being built. After
 * Freeze, the list is read-only and each entry is frozen too.
 */
using Shared.Core.Common;
using Shared.Sqlite.EntityFramework.Mapping;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework
{
    public class DbMapping : Freezable
    {
        #region Fields

        private IList<DbMapTable> m_tables;

        #endregion

        #region Properties

        public IList<DbMapTable> Tables
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_tables; }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbMapping()
        {
            m_tables = new List<DbMapTable>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbMapTable GetTable(string name)
        {
            // Linear scan that returns the first entry whose To equals name (ordinal,
            // case-sensitive), or null when none matches.
            foreach (DbMapTable table in this.m_tables)
            {
                if (name == table.To)
                {
                    return table;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Freeze()
        {
            base.Freeze();
            // Because the field itself is replaced, Tables also returns the read-only wrapper
            // afterwards, so adding through Tables then fails.
            m_tables = new ReadOnlyCollection<DbMapTable>(m_tables);

            foreach (DbMapTable table in m_tables)
            {
                table.Freeze();
            }
        }
    }
    // DbMapping
}
