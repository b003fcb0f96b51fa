using System;
using System.Collections.Generic;
using System.Threading;

namespace De.Lantavo.Common
{
    /// <summary>
    /// System.IO.Stream implementation that passes written parameters to read function in the order of writes until the call to Close method will be triggered. 
    /// All reading Read() function at least reads one value, or if not values to be read, return of the stream will occur after the read timeout has elapsed.
    /// No seeking functionality is provided.
    /// </summary>
    public class LantavoSlidingStream : System.IO.Stream
    {
        /// <summary>
        /// _syncRoot guards the segment list and both totals. The two events let Read and Write
        /// block outside the lock.
        /// </summary>
        private readonly object _syncRoot = new object();
        private readonly LinkedList<ArraySegment<Byte>> _pendingSegments = new LinkedList<ArraySegment<Byte>>();
        /// <summary>
        /// Set while bytes are pending or once writing has finished. Read clears it only when
        /// nothing is pending and writing is not finished.
        /// </summary>
        private readonly ManualResetEventSlim _notEmpty = new ManualResetEventSlim(false);
        /// <summary>
        /// Starts set. It is cleared only when a limit is configured and the pending byte count
        /// reaches that limit.
        /// </summary>
        private readonly ManualResetEventSlim _notFull = new ManualResetEventSlim(true);

        private const Int32 InitialMaxBufferCount = 0;

        private Int32 _readTimeout = InitialReadTimeout;
        private Int32 _writeTimeout = InitialWriteTimeout;
        private const Int32 InitialReadTimeout = -1;
        private const Int32 InitialWriteTimeout = -1;

        /// <summary>
        /// Zero, as left by the parameterless constructor, or a negative value means no limit.
        /// </summary>
        private readonly Int32 _maxBufferCount;

        /// <summary>
        /// The maximum total number of elements, that could be written to the stream since construction.
        /// </summary>
        public Int32 MaximumTotalLifetimeCount { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSlidingStream"/> class.
        /// </summary>
        public LantavoSlidingStream()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSlidingStream"/> class.
        /// </summary>
        /// <param name="maxBufferCount">
        /// The maximum number of elements in the buffer.
        /// </param>
        public LantavoSlidingStream(Int32 maxBufferCount)
        {
            // The limit caps the count of each single Read or Write, and it is the threshold at
            // which writers start to block. It does not cap the buffered total. Example: with a
            // limit of 100 and 60 bytes pending, a 50-byte write is still accepted and leaves 110
            // pending. Writers then block until reads bring the total below 100.
            _maxBufferCount = maxBufferCount;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a value indicating whether timeout will work for this stream.
        /// </summary>
        /// <returns>
        /// Always returns <c>true</c>.
        /// </returns>
        public override bool CanTimeout
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether seeking for this stream will work.
        /// </summary>
        /// <returns>
        /// Always <c>false</c>.
        /// </returns>
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether reading from this stream will work.
        /// </summary>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public override Boolean CanRead
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether writing to this stream will work.
        /// </summary>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to read before timing out.
        /// </summary>
        /// <returns> 
        /// Time in miliseconds.
        /// </returns>
        public override Int32 ReadTimeout
        {
            get
            {
                return _readTimeout;
            }
            set
            {
                _readTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to write before timing out.
        /// </summary>
        /// <returns> 
        /// Time in miliseconds.
        /// </returns>
        public override Int32 WriteTimeout
        {
            get
            {
                return _writeTimeout;
            }
            set
            {
                _writeTimeout = value;
            }
        }
        

        /// <summary>
        /// Gets the length in bytes of the stream.
        /// </summary>
        public override long Length
        {
            get 
            {
                lock (_syncRoot)
                {
                    // Bytes written but not yet read, not the total ever written.
                    return _totalWriteCount - _totalReadCount;
                }
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the position within the current stream.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The stream does not support getting the value of the Position property.</exception>
        /// <returns> A Int64 value representing the position within the stream.</returns>
        public override long Position
        {
            get
            {
                throw new NotSupportedException("The stream does not support getting the Position property.");
            }

            set
            {
                throw new NotSupportedException("The stream does not support setting the Position property.");
            }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Clears all buffers for this stream and causes any buffered data to be written to the underlying peice data storage.
        /// </summary>
        public override void Flush()
        {
            // Written bytes are handed to readers at once, so there is nothing to flush.
        }

        /// <summary>
        /// Sets the position within the current stream.
        /// </summary>
        /// <param name="offset">
        /// A byte offset relative to the origin parameter.
        /// </param>
        /// <param name="origin">
        /// A value of type SeekOrigin indicating the reference point used to obtain the new position.
        /// </param>
        /// <returns> 
        /// A Int64 byte offset relative to the origin parameter.
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// If the stream does not support seek operations, such as if the stream is constructed from a pipe or console output.
        /// </exception>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new System.NotSupportedException("The stream does not support seeking.");
        }

        /// <summary>
        /// When overridden in a derived class, sets the length of the current stream.
        /// </summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        /// <exception cref="System.NotSupportedException">The stream does not support setting the Length.</exception>
        public override void SetLength(long value)
        {
            throw new System.NotSupportedException("The stream does not support setting the Length.");
        }

        /// <summary>
        /// Reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.
        /// </summary>
        /// <param name="buffer">
        /// An array of bytes. When this method returns, the buffer contains the specified byte array with the values between offset and (offset + count - 1) replaced by the bytes read from the current source.
        /// </param>
        /// <param name="offset">
        /// The zero-based byte offset in buffer at which to begin storing the data read from the current stream.
        /// </param>
        /// <param name="count">
        /// The maximum number of bytes to be read from the current stream.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// If buffer is null. 
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// If offset + count is larger than the buffer length.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// If offset or count are negative.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// If the stream is already disposed.
        /// </exception>
        /// <returns> 
        /// The total number of bytes read into the buffer. 
        /// Can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached or the read timeout is elapsed.
        /// </returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // validate buffer arguments
            if (buffer == null)
            {
                throw new System.ArgumentNullException("buffer");
            }
            if (offset < 0)
            {
                throw new System.ArgumentOutOfRangeException("offset", "value is negative");
            }
            if (count < 0)
            {
                throw new System.ArgumentOutOfRangeException("count", "value is negative");
            }
            if (offset + count > buffer.Length)
            {
                throw new System.ArgumentException("The sum of 'offset' and 'count' is larger than the length of 'buffer'.", "buffer");
            }
            if (_disposed)
            {
                throw new ObjectDisposedException("LantavoSlidingStream");
            }
            // With a limit set, a single read may not ask for more bytes than the limit, even when
            // that many are pending.
            if (_maxBufferCount > 0 && count > _maxBufferCount)
            {
                throw new ArgumentException(String.Format("Value is larger then allowed: Current: {0}, Allowed: {1}", count, _maxBufferCount), "count");
            }

            Int32 collectedItems = 0;

            // Blocks until data or the end of writing is signalled. On timeout it returns 0, the
            // same value as at end of stream.
            if (_notEmpty.Wait(_readTimeout))
            {
                lock (_syncRoot)
                {
                    Int32 remainingItems = count;
                    // Takes from as many segments as needed, oldest first, until the request is
                    // filled or the list is empty.
                    while (_pendingSegments.Count != 0 && remainingItems > 0)
                    {
                        ArraySegment<Byte> buf = _pendingSegments.First.Value;
                        _pendingSegments.RemoveFirst();

                        if (buf.Count <= remainingItems)
                        {
                            // segment size less then requested remaining items
                            Array.Copy(buf.Array, buf.Offset, buffer, offset + collectedItems, buf.Count);

                            remainingItems -= buf.Count;
                            collectedItems += buf.Count;
                        }
                        else
                        {
                            // segment size is bigger then requested remaining items 
                            Array.Copy(buf.Array, buf.Offset, buffer, offset + collectedItems, remainingItems);
                            // Puts the unread tail back at the front. Example: a 10-byte segment
                            // at offset 0, with 4 bytes still wanted, copies 4 and requeues offset
                            // 4, count 6.
                            _pendingSegments.AddFirst(new ArraySegment<byte>(buf.Array, buf.Offset + remainingItems, buf.Count - remainingItems));

                            collectedItems += remainingItems;
                            remainingItems -= remainingItems;
                        }
                    }
                    _totalReadCount += collectedItems;
                    var currentCount = _totalWriteCount - _totalReadCount;
                    if (!_notFull.IsSet)
                    {
                        // Wakes blocked writers once reading brings the pending count below the
                        // limit, or at once when there is no limit.
                        if (_maxBufferCount <= 0 || currentCount < _maxBufferCount)
                        {
                            _notFull.Set();
                        }
                    }
                    // Once writing has finished, the event stays set. Further reads then return 0
                    // at once instead of waiting, and that marks end of stream.
                    if (_notEmpty.IsSet && currentCount == 0 && !_writingFinished)
                    {
                        _notEmpty.Reset();
                    }
                }
            }
            else
            {
                collectedItems = 0;
            }

            return collectedItems;
        }

        /// <summary>
        /// Writes a sequence of bytes to the current colletion.
        /// </summary>
        /// <param name="buffer">
        /// An array of bytes. 
        /// This method copies <paramref name="count"/> bytes from <paramref name="buffer"/> to the current stream.
        /// </param>
        /// <param name="offset">
        /// The zero-based byte offset in <paramref name="buffer"/> at which to begin copying bytes to the current stream.
        /// </param>
        /// <param name="count">
        /// The number of bytes to be written to the current stream.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// If the stream is already disposed.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="buffer"/> is null. 
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="offset"/>+<paramref name="count"/> is larger than the buffer length. If <paramref name="count"/> is larger then maximum buffer size.
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// If <paramref name="offset"/> or <paramref name="count"/> are negative.
        /// </exception>
        /// <exception cref="System.TimeoutException">
        /// If the buffer stays full longer than <see cref="WriteTimeout"/>.
        /// </exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // validate buffer arguments
            if (count > 0 && buffer == null)
            {
                throw new System.ArgumentNullException("buffer");
            }
            if (offset < 0)
            {
                throw new System.ArgumentOutOfRangeException("offset", "value is negative");
            }
            if (count < 0)
            {
                throw new System.ArgumentOutOfRangeException("count", "value is negative");
            }
            // Guarded by count > 0, so a zero-length end-of-writing call may pass a null buffer.
            if (count > 0 && offset + count > buffer.Length)
            {
                throw new System.ArgumentException("The sum of 'offset' and 'count' is larger than the length of 'buffer'.", "buffer");
            }
            if (_disposed)
            {
                throw new ObjectDisposedException("LantavoSlidingStream");
            }
            if (_maxBufferCount > 0 && count > _maxBufferCount)
            {
                throw new ArgumentException("'count' is larger then total buffer size ('_maxBufferCount').", "count");
            }

            // The wait is evaluated first, so even a zero-length write waits up to WriteTimeout
            // while the buffer is full. A non-empty write that times out is not queued and throws
            // TimeoutException.
            if (_notFull.Wait(_writeTimeout) || count == 0)
            {
                lock (_syncRoot)
                {
                    if (count > 0)
                    {
                        // Copied, so the caller may reuse its buffer as soon as Write returns.
                        Byte[] tempBuffer = new Byte[count];
                        Array.Copy(buffer, offset, tempBuffer, 0, count);
                        _pendingSegments.AddLast(new ArraySegment<Byte>(tempBuffer));
                        _totalWriteCount += count;
                    }
                    else
                    {
                        // A zero-length write marks end of writing. Later non-empty writes are
                        // still accepted.
                        _writingFinished = true;
                    }
                    var currentCount = _totalWriteCount - _totalReadCount;
                    // Holds the largest number of pending bytes seen after any write, not a total
                    // over the stream's lifetime.
                    this.MaximumTotalLifetimeCount = Math.Max(currentCount, this.MaximumTotalLifetimeCount);
                    // Setting the event at end of writing lets a blocked reader return 0 even when
                    // nothing is pending.
                    if (count == 0 || currentCount > 0)
                    {
                        if (!_notEmpty.IsSet)
                        {
                            _notEmpty.Set();
                        }
                    }
                    // The write that reaches the limit is still accepted; only later writers
                    // block, as in the example at the constructor.
                    if (_notFull.IsSet && _maxBufferCount > 0 && currentCount >= _maxBufferCount)
                    {
                        _notFull.Reset();
                    }
                }
            }
            else
            {
                throw new TimeoutException("The buffer stayed full for the write timeout; nothing was written.");
            }
        }

        /// <summary>
        /// Closes the current stream and releases any resources (such as sockets and file handles) associated with the current stream.
        /// </summary>
        public override void Close()
        {
            // Wakes any reader blocked on _notEmpty before base.Close disposes the stream.
            _notEmpty.Set();
            base.Close();
        }

        #endregion // Public Methods

        #region Dispose pattern

        private Int32 _totalReadCount = 0;
        private Int32 _totalWriteCount = 0;
        
        private bool _writingFinished = false;

        private bool _disposed = false;

        /// <summary>
        /// Releases the unmanaged resources used by the System.IO.Stream and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// A Boolean value that indicates whether to release the managed resources.
        /// </param>
        protected override void Dispose(Boolean disposing)
        {
            // After disposal, Read and Write throw ObjectDisposedException, and pending bytes are
            // discarded.
            if (!_disposed)
            {
                if (disposing)
                {
                    _notEmpty.Dispose();
                    _notFull.Dispose();
                    _pendingSegments.Clear();
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion // Dispose pattern
    }
}
