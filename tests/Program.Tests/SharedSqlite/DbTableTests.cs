/*
 * Exercises the attribute mapping of the SQLite context classes. PrimaryKey and Column map entity
 * properties to columns, and Table maps DbTable properties of a context to tables. The tests call
 * Add, Select with Where and ExecuteQuery, GetAll and AddOrUpdate. Each test opens a fresh
 * SqliteTestDb, builds a context on its connection string and, where a call needs one, gets a
 * connection from GetConnection; using blocks dispose all of them.
 */
using System.Linq;
using Microsoft.Data.Sqlite;
using Shared.Sqlite.EntityFramework;
using Shared.Sqlite.EntityFramework.Annotations;
using Xunit;

namespace Program.Tests.SharedSqlite
{
    /// <summary>The attribute ORM of 005: entity classes written through DbTable&lt;T&gt; and read by DbQueryBuilder&lt;T&gt;.</summary>
    public class DbTableTests
    {
        /// <summary>
        /// Id is the primary key, Name is stored in the column named by its attribute, and Height,
        /// which has no attribute, keeps its property name, as the raw INSERT below shows.
        /// </summary>
        public class Person
        {
            [PrimaryKey]
            public int Id { get; set; }
            [Column("name")]
            public string Name { get; set; }
            public double Height { get; set; }
        }

        public class PeopleDb : SqliteContext
        {
            public PeopleDb(string strConnection) : base(strConnection) { }

            [Table("people")]
            public DbTable<Person> People { get; set; }

            /// <summary>
            /// If the database lacks this optional table, the property stays null instead of making
            /// the context fail.
            /// </summary>
            [Table("absent", Optional = true)]
            public DbTable<Person> Absent { get; set; }
        }

        /// <summary>
        /// An entity with nothing but its key, for the AddOrUpdate case where no column is left to
        /// update.
        /// </summary>
        public class Tag
        {
            [PrimaryKey]
            public int Id { get; set; }
        }

        public class TagsDb : SqliteContext
        {
            public TagsDb(string strConnection) : base(strConnection) { }

            [Table("tags")]
            public DbTable<Tag> Tags { get; set; }
        }

        [Fact]
        public void EntityWrittenIsFoundByAQueryWithAParameter()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            {
                db.People.Add(new Person { Id = 1, Name = "Ada", Height = 1.65 });
                db.People.Add(new Person { Id = 2, Name = "Bob", Height = 1.80 });

                string strName = "Bob";
                var query = db.People.Select();
                // The result of Where is not kept, so Where must change the query it is called on.
                // The lambda reads the captured local strName, which the builder has to turn into
                // a parameter value.
                query.Where(p => p.Name == strName);
                var found = query.ExecuteQuery();

                Person bob = Assert.Single(found);
                Assert.Equal(2, bob.Id);
                Assert.Equal(1.80, bob.Height);
            }
        }

        [Fact]
        public void MissingOptionalTableIsSkipped()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            {
                Assert.NotNull(db.People);
                Assert.Null(db.Absent);
            }
        }

        [Fact]
        public void DuplicatePrimaryKeyIsRefused()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            {
                db.People.Add(new Person { Id = 1, Name = "Ada" });
                var ex = Assert.Throws<SqliteException>(() => db.People.Add(new Person { Id = 1, Name = "Eve" }));
                Assert.Equal(19, ex.SqliteErrorCode); // SQLITE_CONSTRAINT

                // After the failed second Add, the first row must still hold its original name.
                using (var con = db.GetConnection())
                    Assert.Equal("Ada", db.People.GetAll(con).Single().Name);
            }
        }

        [Fact]
        public void CommandTakesTheTransactionOfItsConnection()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            using (var con = db.GetConnection())
            {
                using (var transaction = con.BeginTransaction())
                using (var cmd = con.CreateCommand())
                {
                    // Microsoft.Data.Sqlite refuses to run a command on a connection with a
                    // pending transaction unless the command's Transaction is set to it.
                    cmd.Transaction = transaction;
                    cmd.CommandText = "INSERT INTO people (Id, name, Height) VALUES (1, 'Ada', 1.65)";
                    cmd.ExecuteNonQuery();
                    transaction.Commit();
                }

                // The committed row is read back through the mapped table on the same connection.
                Assert.Equal("Ada", db.People.GetAll(con).Single().Name);
            }
        }

        [Fact]
        public void RowOfKeysOnlyIsAddedOrUpdatedAgain()
        {
            using (var file = new SqliteTestDb())
            using (var db = new TagsDb(file.ConnectionString))
            using (var con = db.GetConnection())
            {
                db.Tags.AddOrUpdate(new Tag { Id = 1 }, con);
                // The second call with the same key must neither throw nor add a row, so the table
                // ends with exactly one row.
                db.Tags.AddOrUpdate(new Tag { Id = 1 }, con);

                Assert.Equal(1, db.Tags.GetAll(con).Single().Id);
            }
        }
    }
}
