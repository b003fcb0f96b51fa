using System;
using System.Threading;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Provides a slim semaphore implementation and counts occurring requests (wraps a System.Threading.SemaphoreSlim).
    /// </summary>
    public class LantavoSemaphoreSlim : IDisposable
    {
        #region Calculated Properties

        /// <summary>
        /// Gets the maximum number of threads that can be concurrently in the semaphore.
        /// This number is equal to the max count specified at construction.
        /// </summary>
        public int MaximumCount { get; }

        /// <summary>
        /// Gets the current number of threads that are assigned to access the shared resource.
        /// These can be waiting or in the semaphore.
        /// </summary>
        /// <returns>The number of threads currently in the semaphore.</returns>
        public int CurrentCount => _semaphore.CurrentCount;

        /// <summary>
        /// Gets the current number of threads that are entered into the semaphore.
        /// </summary>
        /// <returns>The number of threads currently in the semaphore.</returns>
        public int EnteredCount => _grantableCount - _semaphore.CurrentCount;

        /// <summary>
        /// Gets the number of unfinished jobs in the semaphore (entered and waiting).
        /// </summary>
        /// <returns>The estimated number of waited and entered threads.</returns>
        public int OccupyingCount => _occupyingCount;

        /// <summary>
        /// Gets the number of waiting jobs in the semaphore.
        /// </summary>
        /// <returns>The estimated number of waited.</returns>
        public int WaitingCount => _occupyingCount - EnteredCount;

        #endregion // Calculated Properties

        #region Properties

        /// <summary>
        /// Gets the flag that the semaphore should be disposed, when no more waiting or entered requests are there.
        /// </summary>
        public bool DisposeWhenNoLongerOccupied { get; set; }

        /// <summary>
        /// Gets or sets an additional data object of the semaphore.
        /// </summary>
        public object Tag { get; set; }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// The event will be raised, when no more waiting or entered requests are existing..
        /// </summary>
        public event EventHandler<EventArgs> NoLongerOccupied;

        /// <summary>
        /// Triggers the event,when no more waiting or entered requests are existing.
        /// </summary>
        protected virtual void OnNoLongerOccupied()
        {
            // Called only from DecrementOccupying while its lock is held, so other threads
            // entering Wait or Release block on that lock until the handlers return.
            this.NoLongerOccupied.Raise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Blocks the current thread until it can enter the semaphore.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        public void Wait()
        {
            // Takes the same path as the timed overloads with the default of -1, so this blocks
            // with no time limit.
            WaitOccupying();
        }

        /// <summary>
        /// Blocks the current thread until it can enter the semaphore, using a 32-bit signed integer that specifies the timeout in milliseconds.
        /// </summary>
        /// <param name="millisecondsTimeout">The number of milliseconds to wait, or <see cref="Timeout.Infinite"/> (-1) to block indefinitely.</param>
        /// <returns>true if the current thread successfully entered the semaphore; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="millisecondsTimeout"/> is a negative number other than -1, which represents an infinite time-out -or- <paramref name="millisecondsTimeout"/> is greater than <see cref="Int32.MaxValue"/>. </exception>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        public bool Wait(Int32 millisecondsTimeout)
        {
            return WaitOccupying(millisecondsTimeout: millisecondsTimeout);
        }

        /// <summary>
        /// Blocks the current thread until it can enter the semaphore, using a <see cref="TimeSpan"/> that specifies the timeout.
        /// </summary>
        /// <param name="timeSpanTimeout">
        /// A <see cref="TimeSpan"/> that represents the number of milliseconds to wait, or a TimeSpan that represents -1 milliseconds to wait indefinitely.
        /// Must be not greater than <see cref="int.MaxValue"/> milliseconds.
        /// </param>
        /// <returns>true if the current thread successfully entered the semaphore; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="timeSpanTimeout"/> holds value greater than <see cref="int.MaxValue"/> milliseconds.</exception>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        public bool Wait(TimeSpan timeSpanTimeout)
        {
            return WaitOccupying(timeSpanTimeout: timeSpanTimeout);
        }

        /// <summary>
        /// Exits the semaphore once.
        /// </summary>
        /// <returns>The previous number of threads that could enter the semaphore before the <see cref="Release()"/> method is called.</returns>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="Release()"/> method was called too many times.</exception>
        public int Release()
        {
            return this.ReleaseOccupying(1);
        }

        /// <summary>
        /// Exits the semaphore a specified number of times.
        /// </summary>
        /// <param name="releaseCount">The number of times to exit the semaphore.</param>
        /// <returns> The previous number of threads that could enter the semaphore before the <see cref="Release()"/> method is called.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="releaseCount"/> is less than 1.</exception>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="Release()"/> method was called too many times.</exception>
        public int Release(int releaseCount)
        {
            return this.ReleaseOccupying(releaseCount);
        }

        /// <summary>
        /// Blocks the current occurring request until it can enter the semaphore, using a <see cref="TimeSpan"/> or a <see cref="Int32"/> that specifies the timeout.
        /// </summary>
        /// <param name="timeSpanTimeout">
        /// A <see cref="TimeSpan"/> that represents the number of milliseconds to wait, or a TimeSpan that represents -1 milliseconds to wait indefinitely. 
        /// Must be not greater than <see cref="Int32.MaxValue"/> milliseconds. 
        /// If set, the millisecondsTimeout will be ignored.
        /// </param>
        /// <param name="millisecondsTimeout">
        /// The number of milliseconds to wait, or <see cref="Timeout.Infinite"/> (-1) to block indefinitely. 
        /// If <see cref="TimeSpan"/> is set, this parameter will be ignored.
        /// </param>
        /// <returns>true if the current thread successfully entered the semaphore; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="millisecondsTimeout"/> is a negative number other than -1, which represents an infinite time-out -or- <paramref name="millisecondsTimeout"/> is greater than <see cref="Int32.MaxValue"/>.</exception>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        private bool WaitOccupying(TimeSpan? timeSpanTimeout = null, Int32 millisecondsTimeout = -1)
        {
            // Checked before the count is raised, so a call on a disposed instance leaves
            // OccupyingCount unchanged.
            if (_disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            bool success = false;
            // Counted before waiting, so callers still blocked appear in OccupyingCount and
            // WaitingCount. This sits outside the try: if it throws on overflow, nothing has been
            // added and the finally does not run.
            this.IncrementOccupying();
            try
            {
                // A TimeSpan takes precedence; millisecondsTimeout is used only when no TimeSpan
                // is passed.
                if (timeSpanTimeout.HasValue)
                {
                    success = _semaphore.Wait(timeSpanTimeout.Value);
                }
                else
                {
                    success = _semaphore.Wait(millisecondsTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // The inner semaphore can already be disposed while _disposed is still false,
                // because Dispose sets the flag after disposing it. In that case this instance
                // disposes itself so later calls fail at the first check, and the error is
                // rethrown under this type's name.
                if (!_disposed)
                {
                    LantavoTracer.TraceExceptionMessageAndType(ex);
                    Dispose();
                }

                throw new ObjectDisposedException(this.GetType().FullName, ex);
            }
            finally
            {
                // A timeout or an exception means the caller never entered, so its count is taken
                // back here. An entered caller stays counted until Release.
                if (!success)
                {
                    this.DecrementOccupying();
                }
            }

            return success;
        }

        /// <summary>
        /// Exits the semaphore one or a specified number of times.
        /// </summary>
        /// <returns> The previous number of threads that could enter the semaphore before the <see cref="Release()"/> method is called.</returns>
        /// <exception cref="ObjectDisposedException">The current instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="Release()"/> method was called too many times.</exception>
        private int ReleaseOccupying(int releaseCount)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            Int32 releaseResult = 0;

            try
            {
                // SemaphoreSlim throws for a count below 1 or one that would pass the maximum. The
                // occupying count below is then not lowered.
                releaseResult = _semaphore.Release(releaseCount);
            }
            catch (ObjectDisposedException ex)
            {
                if (!_disposed)
                {
                    LantavoTracer.TraceExceptionMessageAndType(ex);
                    Dispose();
                }

                throw new ObjectDisposedException(this.GetType().FullName, ex);
            }

            // Removes one occupying entry per released slot, matching the one added per successful
            // Wait. Example: three callers have entered, and Release(3) takes the count from 3 to
            // 0 and raises NoLongerOccupied.
            this.DecrementOccupying(releaseCount);

            return releaseResult;
        }

        private void IncrementOccupying()
        {
            lock (_syncOccupyingCount)
            {
                try
                {
                    // checked: at Int32.MaxValue the increment throws and becomes an
                    // InvalidOperationException, instead of wrapping to a negative count.
                    _occupyingCount = checked(_occupyingCount + 1);
                    // Peak since the count last dropped to zero; it is traced and reset at that
                    // point.
                    _occupyingMaximal = Math.Max(_occupyingMaximal, _occupyingCount);
                }
                catch (OverflowException ex)
                {
                    LantavoTracer.TraceWarning("The maximum number of requests occupying the semaphore (waiting or entered) is reached. Exception: {0}", ex.MessageAndType());
                    throw new InvalidOperationException("The maximum number of requests occupying the semaphore (waiting or entered) is reached.".ExceptionFormat(ex));
                }
            }
        }

        private void DecrementOccupying(Int32 decrementCount = 1)
        {
            // Zero is allowed and changes nothing. Negative values are rejected because they would
            // raise the count.
            if (decrementCount < 0)
            {
                throw new ArgumentOutOfRangeException("decrementCount");
            }

            lock (_syncOccupyingCount)
            {
                var tempOccupying = _occupyingCount;
                _occupyingCount = checked(_occupyingCount - decrementCount);
                // Clamped so the count never goes below zero.
                _occupyingCount = Math.Max(_occupyingCount, 0);

                // Fires only on the transition from a positive count to zero. A decrement while
                // already at zero raises nothing.
                if (tempOccupying > 0 && _occupyingCount <= 0)
                {
                    // A peak of 1, meaning there was never more than one request at a time, is not
                    // traced.
                    if (_occupyingMaximal > 1)
                    {
                        LantavoTracer.TraceWarning("{0} = maximal occupying requests (disposed: {1}, Tag: {2})", _occupyingMaximal, _disposed, this.Tag);
                        _occupyingMaximal = 0;
                    }

                    // A disposed instance raises no event and is not disposed again.
                    if (!_disposed)
                    {
                        this.OnNoLongerOccupied();
                        if (this.DisposeWhenNoLongerOccupied)
                        {
                            // Disposes while the lock is still held. Any Wait or Release after
                            // this throws ObjectDisposedException.
                            this.Dispose();
                        }
                    }
                }
            }
        }

        #endregion // Methods

        #region IDisposable Support
        private bool _disposed; // To detect redundant calls to dispose

        /// <summary>
        /// Releases all resources used by this <see cref="LantavoSemaphoreSlim"/>.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call has any effect.
            if (!_disposed)
            {
                if (disposing)
                {
                    // dispose managed state (managed objects).
                    _semaphore?.Dispose();
                }

                // Set only after the inner semaphore is disposed. The ObjectDisposedException
                // handlers above cover the gap between the two.
                _disposed = true;
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="LantavoSemaphoreSlim"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Fields

        private readonly SemaphoreSlim _semaphore;
        private readonly Int32 _grantableCount;
        /// <summary>
        /// volatile lets the count properties read these without the lock. Writes happen only under
        /// _syncOccupyingCount.
        /// </summary>
        private volatile Int32 _occupyingCount;
        private volatile Int32 _occupyingMaximal;
        private readonly object _syncOccupyingCount;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSemaphoreSlim"/> class, specifying the initial number of requests that can be granted concurrently and whether this is also the maximum number of requests.
        /// </summary>
        /// <param name="initialCount">The initial number of requests that can be granted concurrently.</param>
        /// <param name="isMaxCount">Whether <paramref name="initialCount"/> is also the maximum number of requests; otherwise the maximum is <see cref="Int32.MaxValue"/>.</param>
        /// <exception cref="ArgumentOutOfRangeException">The value of <paramref name="initialCount"/> is invalid.</exception>
        public LantavoSemaphoreSlim(Int32 initialCount, Boolean isMaxCount)
            : this(initialCount, isMaxCount ? initialCount : Int32.MaxValue)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSemaphoreSlim"/> class, specifying the initial number of requests that can be granted concurrently and the maximum number of requests.
        /// </summary>
        /// <param name="initialCount">The initial number of requests that can be granted concurrently.</param>
        /// <param name="maxCount">The maximum number of requests that can be granted.</param>
        /// <exception cref="ArgumentOutOfRangeException">The value of <paramref name="initialCount"/> or <paramref name="maxCount"/> is invalid.</exception>
        public LantavoSemaphoreSlim(Int32 initialCount, Int32 maxCount)
        {
            // SemaphoreSlim throws ArgumentOutOfRangeException for a negative initial count, a
            // maximum below 1, or an initial count above the maximum.
            _semaphore = new SemaphoreSlim(initialCount, maxCount);
            this.MaximumCount = maxCount;
            // EnteredCount and WaitingCount subtract from this value. With an initial count of 3
            // and CurrentCount 1, two are entered; with 5 occupying, 3 of them are waiting.
            _grantableCount = initialCount;

            _occupyingCount = 0;
            _occupyingMaximal = 0;
            _syncOccupyingCount = new object();
            this.DisposeWhenNoLongerOccupied = false;
            this.Tag = null;
        }

        #endregion // Constructors
    }
}
