using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Base of every message sent over the graphics engine pipe, in both directions.
    /// </summary>
    [DataContract]
    public abstract class LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the info: the Guid of the command a message belongs to.
        /// </summary>
        /// <value>The info.</value>
        [DataMember]
        public Guid Info { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandBase"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        protected LantavoIpcCommandBase(Guid info)
        {
            Info = info;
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
            return LantavoNewToolsPortable.InvariantGuardedFormat("{0}: Info={1}", GetType().Name, Info);
        }

        #endregion
    }
}
