using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply with progress.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyProgress : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the progress.
        /// </summary>
        /// <value>The progress.</value>
        [DataMember]
        public double Progress { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyProgress"/> class.
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyProgress(double progress, Guid info) : base(info)
        {
            // Progress is stored unchanged; this side sets no range or scale.
            Progress = progress;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", Progress={0}", Progress);
        }

        #endregion
    }
}
