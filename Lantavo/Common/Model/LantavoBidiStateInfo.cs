namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// State of the bidirectional channel to a printer.
    /// </summary>
    public class LantavoBidiStateInfo
    {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public LantavoBidiState State { get; set; }

        /// <summary>
        /// Gets or sets the interface version.
        /// </summary>
        public string InterfaceVersion { get; set; }
    }
}
