using System;

namespace De.Lantavo.Common
{
    /// <summary>
    /// The exception that is thrown when a singleton cannot be initialized.
    /// </summary>
    public class LantavoSingletonCannotBeInitializedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoSingletonCannotBeInitializedException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that prevented the initialization.</param>
        public LantavoSingletonCannotBeInitializedException(Exception innerException)
            : base("The singleton cannot be initialized: " + innerException?.Message, innerException)
        {
        }
    }
}
