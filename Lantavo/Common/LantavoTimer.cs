using System;
using System.Threading;
using System.Threading.Tasks;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Calls an asynchronous callback after a due time and then periodically, from <see cref="Start"/> until <see cref="Stop"/>.
    /// </summary>
    public class LantavoTimer : IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets the name of the timer, used in the trace.
        /// </summary>
        public string Name { get; }

        #endregion // Properties

        #region Fields

        private readonly int _dueTime;
        private readonly int _period;
        private readonly bool _waitForCallback;
        private readonly Func<CancellationToken, Task> _callback;
        private readonly object _syncLock = new object();
        private CancellationTokenSource _cancellation;
        private bool _disposed;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoTimer"/> class; it does not run before <see cref="Start"/>.
        /// </summary>
        /// <param name="name">The name of the timer, used in the trace.</param>
        /// <param name="dueTime">The delay in milliseconds from <see cref="Start"/> to the first call.</param>
        /// <param name="period">The time in milliseconds between two calls; -1 calls only once.</param>
        /// <param name="waitForCallback">
        /// true: the period starts when the previous call has finished, so calls never overlap;
        /// false: the calls start at the fixed period, a call still running is not waited for.
        /// </param>
        /// <param name="callback">The callback; its token is cancelled by <see cref="Stop"/>.</param>
        public LantavoTimer(string name, int dueTime, int period, bool waitForCallback, Func<CancellationToken, Task> callback)
        {
            Name = name;
            _dueTime = dueTime;
            _period = period;
            _waitForCallback = waitForCallback;
            _callback = callback;
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Starts the timer; does nothing when it is running already.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The timer is disposed.</exception>
        public void Start()
        {
            lock (_syncLock)
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }
                if (_cancellation != null)
                {
                    return;
                }
                _cancellation = new CancellationTokenSource();
                var token = _cancellation.Token;
                Task.Run(() => RunAsync(token));
            }
        }

        /// <summary>
        /// Stops the timer; a call that is running gets its token cancelled and is not waited for.
        /// </summary>
        public void Stop()
        {
            lock (_syncLock)
            {
                if (_cancellation != null)
                {
                    _cancellation.Cancel();
                    _cancellation = null;
                }
            }
        }

        private async Task RunAsync(CancellationToken token)
        {
            try
            {
                await Task.Delay(_dueTime, token).ConfigureAwait(false);
                while (!token.IsCancellationRequested)
                {
                    var call = CallAsync(token);
                    if (_waitForCallback)
                    {
                        await call.ConfigureAwait(false);
                    }
                    if (_period < 0)
                    {
                        break;
                    }
                    await Task.Delay(_period, token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                // stopped
            }
        }

        private async Task CallAsync(CancellationToken token)
        {
            try
            {
                await _callback(token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                // stopped while running
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex, "The timer '{0}' caught an exception of its callback.", Name);
            }
        }

        #endregion // Methods

        #region IDisposable Support

        /// <summary>
        /// Stops the timer; it cannot be started again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        /// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
                lock (_syncLock)
                {
                    _disposed = true;
                }
            }
        }

        #endregion // IDisposable Support
    }
}
