using System;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Event args carrying a message received over an Ipc channel.
    /// </summary>
    public class LantavoDataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoDataReceivedEventArgs"/> class.
        /// </summary>
        /// <param name="command">The received command.</param>
        public LantavoDataReceivedEventArgs(LantavoIpcCommandBase command)
        {
            Command = command;
        }

        /// <summary>
        /// Gets the received command.
        /// </summary>
        public LantavoIpcCommandBase Command { get; private set; }
    }
}
