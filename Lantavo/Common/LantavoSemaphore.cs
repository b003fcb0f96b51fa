using System;
using System.Threading;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Holds a <see cref="SemaphoreSlim"/> for a resource that a limited number of callers may use at a time.
    /// </summary>
    public class LantavoSemaphore : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSemaphore"/> class.
        /// </summary>
        /// <param name="initialCount">The number of callers that can enter at once at the start.</param>
        /// <param name="maxCount">The maximum number of callers that can enter at once.</param>
        public LantavoSemaphore(int initialCount, int maxCount)
        {
            Semaphore = new SemaphoreSlim(initialCount, maxCount);
        }

        /// <summary>
        /// Gets the semaphore.
        /// </summary>
        public SemaphoreSlim Semaphore { get; }

        /// <summary>
        /// Disposes the semaphore.
        /// </summary>
        public void Dispose()
        {
            Semaphore.Dispose();
        }
    }
}
