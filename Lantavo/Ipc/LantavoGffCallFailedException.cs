using System;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Exception reported for a graphics engine command that failed or whose engine process was lost.
    /// </summary>
    [Serializable]
    public class LantavoGffCallFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCallFailedException"/> class.
        /// </summary>
        public LantavoGffCallFailedException()
            : base("The graphics engine call failed.")
        {
        }
    }
}
