using System;
using System.Runtime.Serialization;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc command that interrupts the command the engine is running.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandInterruptGff : LantavoIpcCommandBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandInterruptGff"/> class.
        /// </summary>
        /// <param name="info">The info of the command to interrupt.</param>
        public LantavoIpcCommandInterruptGff(Guid info)
            : base(info)
        {
        }

        #endregion
    }
}
