using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;

using Shared.Core;
using Shared.Core.Common;
using Shared.Sqlite.EntityFramework;

namespace Shared.Sqlite.Common
{
/// <summary>
/// Runs queued database actions on one worker and batches them into a shared transaction. The batch
/// is committed when the auto-commit timer fires, when the queue stays idle for 20 ms, or when the
/// queue empties under the QueueEmpty strategy.
/// </summary>
public class TransactionWorker<TCtx> : Worker where TCtx : DbContext
{
    #region Fields

    /// <summary>
    /// V1 is the open transaction and V2 lists every segment run inside it, so the whole batch can
    /// be replayed if one segment fails. Access it only under _lckTransaction.
    /// </summary>
    private Pair<IDbTransaction, IList<TransactionSegment>> _activeTransaction;
    private readonly TCtx _context;
    private readonly object _lckTransaction;
    private readonly ExecuteDelayedOnce _timer;
    private readonly ExecuteDelayedOnce _timerIdle;
    private bool _bTimerTriggered;

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TransactionWorker(TCtx context, TimeSpan spanAutoCommit, TransactionCommitStrategy commitStrategy) : base(minThreads: 1, timeOutMs: 20)
    {
        _context = context;
        _lckTransaction = new object();

        // Used to finish an ongoing transaction after the Queue is empty for more than 20 ms.
        _timerIdle = new ExecuteDelayedOnce(() => { _bTimerTriggered = true; _enqueueEvent.Set(); }, TimeSpan.FromMilliseconds(20));
        // Started only when a new transaction is created, so spanAutoCommit bounds how long one
        // batch can stay open.
        _timer = new ExecuteDelayedOnce(() => { _bTimerTriggered = true; _enqueueEvent.Set(); }, spanAutoCommit);

        if (commitStrategy == TransactionCommitStrategy.QueueEmpty)
        {
            AllThreadsFinished += CommitTransaction;
        }
    }

    #region Public

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Dispose(ErrorHandling errorHandling = ErrorHandling.LogError)
    {
        base.Dispose(errorHandling);
    }

    #endregion

    #region Protected

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ProcessAsync(WorkerType workerType)
    {
        try
        {
            // The worker keeps draining the queue and waiting, up to 1 s per wait, until a timer
            // sets the flag. The finally block then commits whatever is still open, even after an
            // exception.
            _bTimerTriggered = false;
            do
            {
                base.ProcessAsync(workerType);

                _enqueueEvent.WaitOne(1000);
            }
            while (!_bTimerTriggered);
        }
        finally
        {
            CommitTransaction();
        }
    }

    #endregion

    #region Private

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Enqueue(Action<TCtx, IDbTransaction> action, Action<Exception> onError = null)
    {
        // Retriggered on enqueue and again inside the action, so the idle commit fires only after
        // 20 ms with no new work.
        _timerIdle.Retrigger();
        Enqueue(() => {
            lock (_lckTransaction)
            {
             var currentTransaction = new TransactionSegment(action, onError);

                try
                {
                    _timerIdle.Retrigger();

                 Pair<IDbTransaction, IList<TransactionSegment>> dbTransaction = GetTransaction();
                    // Add to an active transaction
                    // this enables us to better handle errors in transactions.
                    dbTransaction.V2.Add(currentTransaction);
                    // The action runs on the shared transaction, so its changes become permanent
                    // only when the batch commits.
                    action.Invoke(_context, dbTransaction.V1);
                }
                catch (Exception ex)
                {
                    ex.Handle(this);

                    try
                    {
                        // A failure in one segment makes the shared transaction unusable, so all
                        // earlier segments in it are rolled back as well.
                        _activeTransaction?.V1?.Rollback();
                    }
                    catch (Exception)
                    {
                        // Ignore rollback failures - which can be happening due to an fatal error haven happened.
                    }

                    // if any issue occurs while adding - we will end the transaction and allow proper retrying to restart the entire process.
                    IList<TransactionSegment> lstTransactionSegments = _activeTransaction?.V2 ?? new List<TransactionSegment>();

                    // If the failure came before the segment was added to the list, for example
                    // while opening the transaction, it is added here so it still gets retried.
                    if (!lstTransactionSegments.Contains(currentTransaction))
                    {
                        lstTransactionSegments.Add(currentTransaction);
                    }

                    // Disposes current transaction - ready for retry.
                    RetryTransaction(lstTransactionSegments);
                }
                finally
                {
                    // Committing here, under the lock, ends the batch right after the action
                    // during which a timer fired.
                    if (_bTimerTriggered)
                    {
                        CommitTransaction();
                    }
                }
            }


        });
    }

    /// <summary>
    /// Disposes the current transaction and runs each segment again in its own transaction.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RetryTransaction(IList<TransactionSegment> lstSegments)
    {
        // First of all: Dispose the old transaction
        _activeTransaction?.V1.DisposeSafely();

        // Cleared before the retries so that the next Enqueue starts a fresh shared transaction.
        _activeTransaction = null;

        // Second: Disconnect from context.
        _context.Disconnect();

        if (lstSegments != null)
        {
            // Each segment gets its own connection and transaction, so one failing segment reaches
            // only its own OnError callback and does not undo the others.
            foreach (TransactionSegment segment in lstSegments)
            {
                try
                {
                    _timerIdle.Retrigger();
                    using (DbConnection conn = _context.GetConnection()) //this must be called before creating the command
                    using (IDbTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            segment.Command(_context, trans);
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                trans.Rollback();
                            }
                            catch (Exception)
                            {
                                // Ignore: Rollback exception can be ignored.
                            }

                            segment.OnError.Fire(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    segment.OnError.Fire(ex);
                }
                finally
                {
                    // Disconnect
                    _context.Disconnect();
                }
            }
        }
    }

    /// <summary>
    /// If a transaction is present it will be commited.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CommitTransaction()
    {
        lock (_lckTransaction)
        {
            // The call does nothing when no transaction is open, so both the timers and
            // AllThreadsFinished can call it freely.
            if (_activeTransaction == null)
            {
                return;
            }

            // If Commit throws, the batch is rolled back and its segments are run again one by one.
            try
            {
                _activeTransaction.V1.Commit();
            }
            catch (Exception ex)
            {
                ex.Handle(this);

                try
                {
                    _activeTransaction.V1.Rollback();
                }
                catch (Exception)
                {
                    // Ignore: Rollback exception can be ignored.
                }

                // Disposes and clears the current transaction, then runs each segment again.
                RetryTransaction(_activeTransaction.V2);
                return;
            }
            _activeTransaction.V1.DisposeSafely();
            _activeTransaction = null;
        }
    }

    /// <summary>
    /// Gets the current got transaction or creates a new one if no transaction exists yet.
    /// </summary>
    /// <returns>The transaction.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Pair<IDbTransaction, IList<TransactionSegment>> GetTransaction()
    {
        lock (_lckTransaction)
        {
            if (_activeTransaction != null)
            {
                return _activeTransaction;
            }

            // Create a new transactions
            IDbTransaction trans = _context.GetConnection().BeginTransaction();

            // A new empty segment list starts with each transaction, so a retry replays only this
            // batch.
            _activeTransaction = new Pair<IDbTransaction, IList<TransactionSegment>>(trans, new List<TransactionSegment>());

            // We still are in the lock - so CommitTransaction can only be called by the Worker's Thread itself - nice.
            _timer.Trigger();

            // Done
            return _activeTransaction;
        }
    }

    private class TransactionSegment
    {
        private Action<TCtx, IDbTransaction> _cbCommand;
        public Action<TCtx, IDbTransaction> Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cbCommand;
            }
        }

        private Action<Exception> _cbOnError;
        public Action<Exception> OnError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cbOnError;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransactionSegment(Action<TCtx, IDbTransaction> cbCommand, Action<Exception> cbOnError)
        {
            _cbCommand = cbCommand;
            _cbOnError = cbOnError;
        }
    }

    #endregion
}
}
