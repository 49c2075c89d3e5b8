/*
 * Declares two named choices for committing transactions, Time and QueueEmpty.
 */
namespace Shared.Sqlite.Common
{
    public enum TransactionCommitStrategy
    {
        Time,
        QueueEmpty
    }
}
