/*
 * Checks TransactionWorker<PeopleDb>. Actions queued with Enqueue receive the context and a
 * transaction, and WaitForAllWorkersFinished blocks until the queue is drained. The stored ids are
 * read back through a new connection after the worker is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using Shared.Sqlite.Common;
using Xunit;
using static Program.Tests.SharedSqlite.DbTableTests;

namespace Program.Tests.SharedSqlite
{
    /// <summary>The batched transaction writer of 005.</summary>
    public class TransactionWorkerTests
    {
        /// <summary>
        /// Sorted so the comparison does not depend on the order in which rows come back.
        /// </summary>
        private static List<int> StoredIds(PeopleDb db)
        {
            using (var con = db.GetConnection())
                return db.People.GetAll(con).Select(p => p.Id).OrderBy(i => i).ToList();
        }

        [Fact]
        public void QueuedActionsAreCommittedAsABatch()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            {
                using (var worker = new TransactionWorker<PeopleDb>(db, TimeSpan.FromSeconds(10), TransactionCommitStrategy.QueueEmpty))
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        // Created inside the loop so each queued closure captures its own Person
                        // rather than the last one.
                        var person = new Person { Id = i, Name = "P" + i };
                        // Uses the transaction's connection so the insert joins the batch.
                        worker.Enqueue((c, t) => c.People.Add(person, t.Connection));
                    }
                    worker.WaitForAllWorkersFinished();
                }

                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, StoredIds(db));
            }
        }

        [Fact]
        public void FailingActionIsReportedAndTheRestOfTheBatchKept()
        {
            using (var file = new SqliteTestDb())
            using (var db = new PeopleDb(file.ConnectionString))
            {
                var errors = new List<Exception>();
                using (var worker = new TransactionWorker<PeopleDb>(db, TimeSpan.FromSeconds(10), TransactionCommitStrategy.QueueEmpty))
                {
                    foreach (int id in new[] { 1, 1, 2 })
                    {
                        var person = new Person { Id = id, Name = "P" + id };
                        // The repeated Id 1 fails, and the handler receives the exception while
                        // Ids 1 and 2 stay stored. The lock guards the list because the handler
                        // may run off the test thread.
                        worker.Enqueue((c, t) => c.People.Add(person, t.Connection), ex => { lock (errors) errors.Add(ex); });
                    }
                    worker.WaitForAllWorkersFinished();
                }

                Assert.IsType<SqliteException>(Assert.Single(errors));
                Assert.Equal(new[] { 1, 2 }, StoredIds(db));
            }
        }
    }
}
