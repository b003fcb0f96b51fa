/*
 * Runs one caller-supplied work delegate at a time on a thread-pool task and reports its outcome
 * to a second delegate. StartOperation claims the running flag under a lock. The task then builds
 * a parameter object whose callbacks let the work poll for cancellation, confirm it and hand back
 * a result, all through shared volatile fields. When the work returns or throws, those fields are
 * copied into a read-only effect object and reset under the lock, and only then is the effect
 * handler called. LantavoBackgroundWorkerVoid reuses the generic worker with object as the result
 * type.
 */
using System;

namespace De.Lantavo.Common
{
    public class LantavoBackgroundWorker<TArg, TResult>
    {
        public bool IsRunning
        {
            get { return _isRunning; }
        }

        /// <summary>
        /// Both delegates are required; the constructor fails at once instead of letting the
        /// background task hit a null later.
        /// </summary>
        public LantavoBackgroundWorker(
            Action<LantavoBackgroundWorkerParameter<TArg, TResult>> doWork,
            Action<LantavoBackgroundWorkerEffect<TArg, TResult>> handleEffect)
        {
            if (doWork == null)
            {
                throw new ArgumentNullException("doWork");
            }
            if (handleEffect == null)
            {
                throw new ArgumentNullException("handleEffect");
            }

            _doWork = doWork;
            _handleEffect = handleEffect;
            _operationFieldsLock = new object();

            // Starts from the same cleared state that every finished operation returns to.
            ResetOperationFields();
        }

        public void StartOperation(TArg argument)
        {
            // The check and the set happen inside one lock, so two concurrent callers cannot both
            // start; the second gets InvalidOperationException.
            lock (_operationFieldsLock)
            {
                if (_isRunning)
                {
                    throw new InvalidOperationException("The background operation is already running.");
                }
                _isRunning = true;
            }

            // Captured by the lambda; stays null when the work returns normally.
            Exception occurredException = null;
            // The task is neither returned nor awaited, so StartOperation returns as soon as the
            // work is queued and the caller learns the outcome only through the effect handler.
            var task = System.Threading.Tasks.Task.Run(() =>
            {
                var parameter = new LantavoBackgroundWorkerParameter<TArg, TResult>(
                    argument,
                    IsCancellationRequested,
                    CancellationProcessed,
                    ProvideResult);
                // An exception from the work is captured instead of escaping the task, so the
                // effect is still built and the handler still runs, carrying any result provided
                // before the throw.
                try
                {
                    _doWork(parameter);
                }
                catch (Exception ex)
                {
                    occurredException = ex;
                }
                // Snapshot of the flags and result as they stand when the work ends; the handler
                // sees this copy, not the live fields, which are cleared next.
                var effect = new LantavoBackgroundWorkerEffect<TArg, TResult>(
                    argument,
                    _providedResult,
                    _isResultProvided,
                    _isCancellationRequested,
                    _isCancellationProcessed,
                    occurredException);
                // Resetting before the handler runs makes IsRunning false while the handler
                // executes, so the handler may call StartOperation again without getting
                // InvalidOperationException.
                lock (_operationFieldsLock)
                {
                    ResetOperationFields();
                }

                // A throwing handler is traced and swallowed; no one awaits this task, so the
                // exception would otherwise go unseen.
                try
                {
                    _handleEffect(effect);
                }
                catch (Exception handleException)
                {
                    LantavoTracer.TraceException(handleException, "Thrown by the result handler.");
                }
            });
        }

        public void RequestCancellation()
        {
            // A request made while no operation runs is dropped, so it cannot carry over into the
            // next StartOperation.
            lock (_operationFieldsLock)
            {
                if (_isRunning)
                {
                    _isCancellationRequested = true;
                }
            }
        }

        private bool IsCancellationRequested()
        {
            // No locking here. The 'lock' around the creation of the parameter
            // and reading of '_isCancellationRequested' does the job.
            return _isCancellationRequested;
        }

        private void CancellationProcessed()
        {
            // No locking here. The 'lock' around the creation of the parameter
            // and reading of '_isCancellationRequested' does the job.
            _isCancellationProcessed = true;
        }

        private void ProvideResult(TResult result)
        {
            // No locking here. The 'lock' around the creation of the parameter
            // and reading of '_isCancellationRequested' does the job.
            _isResultProvided = true;
            _providedResult = result;
        }

        /// <summary>
        /// Called from the constructor and, under the lock, after each operation; clearing the
        /// result to default keeps one operation's value out of the next effect.
        /// </summary>
        private void ResetOperationFields()
        {
            _isRunning = false;
            _isCancellationRequested = false;
            _isCancellationProcessed = false;
            _isResultProvided = false;
            _providedResult = default(TResult);
        }

        /// <summary>
        /// Volatile because the caller's thread and the worker task read and write these fields
        /// outside the lock, through RequestCancellation and the parameter callbacks.
        /// </summary>
        volatile private bool _isRunning;
        volatile private bool _isCancellationRequested;
        volatile private bool _isCancellationProcessed;
        volatile private bool _isResultProvided;
        private TResult _providedResult;
        private readonly Action<LantavoBackgroundWorkerParameter<TArg, TResult>> _doWork;
        private readonly Action<LantavoBackgroundWorkerEffect<TArg, TResult>> _handleEffect;
        private readonly object _operationFieldsLock;
    }

    /// <summary>
    /// IsResultProvided tells an explicitly provided default value apart from no result at all,
    /// since Result alone would be default(TResult) in both cases.
    /// </summary>
    public class LantavoBackgroundWorkerEffect<TArg, TResult> : LantavoBackgroundWorkerEffectVoid<TArg>
    {
        public TResult Result
        {
            get;
            private set;
        }
        public bool IsResultProvided
        {
            get;
            private set;
        }

        public LantavoBackgroundWorkerEffect(
            TArg argument,
            TResult result,
            bool isResultProvided,
            bool isCancellationRequested,
            bool isCancellationProcessed,
            Exception exception)
            : base(argument, isCancellationRequested, isCancellationProcessed, exception)
        {
            Result = result;
            IsResultProvided = isResultProvided;
        }
    }

    /// <summary>
    /// Outcome record handed to the effect handler; the setters are private, so the values fixed at
    /// construction cannot change afterwards.
    /// </summary>
    public class LantavoBackgroundWorkerEffectVoid<TArg>
    {
        public TArg Argument
        {
            get;
            private set;
        }
        public bool IsCancellationRequested
        {
            get;
            private set;
        }
        public bool IsCancellationProcessed
        {
            get;
            private set;
        }
        public Exception Exception
        {
            get;
            private set;
        }

        public LantavoBackgroundWorkerEffectVoid(
            TArg argument, bool isCancellationRequested, bool isCancellationProcessed,
            Exception exception)
        {
            Argument = argument;
            IsCancellationRequested = isCancellationRequested;
            IsCancellationProcessed = isCancellationProcessed;
            Exception = exception;
        }
    }

    /// <summary>
    /// What the work delegate receives: the argument plus callbacks bound to the owning worker's
    /// private methods.
    /// </summary>
    public class LantavoBackgroundWorkerParameter<TArg, TResult>
        : LantavoBackgroundWorkerParameterVoid<TArg>
    {
        public Action<TResult> ProvideResult
        {
            get;
            private set;
        }

        public LantavoBackgroundWorkerParameter(
            TArg argument,
            Func<bool> isCancellationRequested,
            Action cancellationProcessed,
            Action<TResult> provideResult)
            : base(
                  argument,
                  isCancellationRequested,
                  cancellationProcessed)
        {
            ProvideResult = provideResult;
        }
    }

    public class LantavoBackgroundWorkerParameterVoid<TArg>
    {
        public TArg Argument
        {
            get;
            private set;
        }
        public Func<bool> IsCancellationRequested
        {
            get;
            private set;
        }
        public Action CancellationProcessed
        {
            get;
            private set;
        }

        public LantavoBackgroundWorkerParameterVoid(
            TArg argument,
            Func<bool> isCancellationRequested,
            Action cancellationProcessed)
        {
            Argument = argument;
            IsCancellationRequested = isCancellationRequested;
            CancellationProcessed = cancellationProcessed;
        }
    }

    /// <summary>
    /// Action is contravariant, and the generic worker's parameter and effect types derive from the
    /// Void types, so delegates written for the Void types convert directly when object is used as
    /// TResult.
    /// </summary>
    public class LantavoBackgroundWorkerVoid<TArg>
    {
        public bool IsRunning
        {
            get { return _backgroundWorker.IsRunning; }
        }

        public LantavoBackgroundWorkerVoid(
            Action<LantavoBackgroundWorkerParameterVoid<TArg>> doWork,
            Action<LantavoBackgroundWorkerEffectVoid<TArg>> handleEffect)
        {
            _backgroundWorker = new LantavoBackgroundWorker<TArg, object>(doWork, handleEffect);
        }

        public void StartOperation(TArg argument)
        {
            _backgroundWorker.StartOperation(argument);
        }

        public void RequestCancellation()
        {
            _backgroundWorker.RequestCancellation();
        }

        private readonly LantavoBackgroundWorker<TArg, object> _backgroundWorker;
    }
}
