/*
 * Runs a replaceable async worker so that at most one run is active and at most one more is queued
 * behind it. A call while idle starts a run. Calls made during a run all share a single queued
 * continuation, and when a run ends its finally block promotes the queued task to current.
 * Example: call 1 starts run A; calls 2 and 3 during A both get run B; when A ends, B becomes
 * current and the queue is empty, so call 4 gets a new run C.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace De.Lantavo.Common
{
    public class LantavoTaskExecutionHelper
    {
        public string Name { get; }

        public LantavoTaskExecutionHelper(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException(
                    "The name of the helper cannot be null, empty, or consist only of white-space characters.",
                    nameof(name)
                    );
            }

            this.Name = name;
            this._worker = null;
            this._currentTask = null;
            this._nextTask = null;
            this._syncLockForWorker = new object();
            this._syncLockForTasks = new object();
        }

        /// <summary>
        /// The worker can be swapped at any time; each run reads it once when it starts, so a
        /// change affects only runs that begin later. Returns this for chaining.
        /// </summary>
        public LantavoTaskExecutionHelper SetWorker(Func<Task> worker)
        {
            lock (this._syncLockForWorker)
            {
                this._worker = worker;
            }
            return this;
        }

        public Task RunAsync([CallerMemberName] string callerMemberName = "?")
        {
            lock (this._syncLockForTasks)
            {
                if (this._currentTask == null)
                {
                    this._currentTask = Task.Run(this.DoWorkAndAdjustTasksAsync);
                    return this._currentTask;
                }
                else
                {
                    if (this._nextTask == null)
                    {
                        // ContinueWith runs whether the current task succeeded, failed or was
                        // canceled. Unwrap makes the returned task finish when the queued run's
                        // async work finishes, not merely when it has been started.
                        this._nextTask = this._currentTask.ContinueWith(task => this.DoWorkAndAdjustTasksAsync(), TaskScheduler.Default).Unwrap();
                    }
                    return this._nextTask;
                }
            }
        }

        public override string ToString()
        {
            return this.Name ?? nameof(LantavoTaskExecutionHelper);
        }
    

        private async Task DoWorkAndAdjustTasksAsync()
        {
            Func<Task> localWorker;
            lock (this._syncLockForWorker)
            {
                localWorker = this._worker;
            }
            try
            {
                Task localTask = null;
                // With no worker set, or a worker that returns null, the run completes at once
                // with nothing done.
                if (localWorker != null)
                {
                    localTask = localWorker();
                }
                if (localTask != null)
                {
                    // A worker may return a task that has not been started; it is started here,
                    // because awaiting a task that is never started would never complete.
                    if(localTask.Status == TaskStatus.Created) 
                    {
                        try
                        {
                            localTask.Start();
                        }
                        catch (ObjectDisposedException)
                        { }
                        catch (InvalidOperationException)
                        { }
                    }
                    await localTask.ConfigureAwait(false);
                }
            }
            finally
            {
                // Runs even when the worker throws, so a failure still advances the queue; the
                // exception surfaces on the task the caller received.
                lock (this._syncLockForTasks)
                {
                    this._currentTask = this._nextTask;
                    this._nextTask = null;
                }
            }
        }
    

        private volatile Func<Task> _worker;
        private volatile Task _currentTask;
        private volatile Task _nextTask;
        private readonly object _syncLockForWorker;
        private readonly object _syncLockForTasks;
    }
}
