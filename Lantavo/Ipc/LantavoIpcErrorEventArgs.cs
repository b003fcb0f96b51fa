using System;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Event args of a failed Ipc connection or pipe access.
    /// </summary>
    public class LantavoIpcErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error, or null if none is known.</param>
        public LantavoIpcErrorEventArgs(Exception error)
        {
            Error = error;
        }

        /// <summary>
        /// Gets the error, or null if none is known.
        /// </summary>
        public Exception Error { get; private set; }
    }
}
