using System.Collections.Immutable;
using System.Data;
using System.Runtime.CompilerServices;
// ReSharper disable ArrangeThisQualifier

namespace Shared.Sqlite.EntityFramework
{
    /// <summary>
    /// Represents a database table.
    /// </summary>
    public abstract class DbTable
    {
        /// <summary>
        /// Holds null until a derived class assigns it, since the constructor sets no name.
        /// </summary>
        private string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbTable"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DbTable()
        {
        }

        /// <summary>
        /// Validates the table against the database.
        /// </summary>
        internal abstract void Validate(DbContext ctx, EDbValidationStrategy strategy, IDbConnection connection);

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string Name
        {
            // NoInlining keeps the JIT from inlining this getter, so it always runs as its own
            // call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            // Only derived classes can assign the name; outside code can read it but cannot change
            // it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { name = value; }
        }
    }
}
