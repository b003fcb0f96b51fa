using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply with error.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyError : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        [DataMember]
        public Exception Error { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyError"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyError(Exception error, Guid info)
            : this(info)
        {
            // A reply must always carry an exception; a null one throws here instead.
            Error = error ?? throw new ArgumentNullException("error");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyError"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcReplyError(Guid info)
            : base(info)
        {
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
            // The exception's own ToString, stack trace included, becomes part of the text.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", Error={0}", Error);
        }

        #endregion
    }
}
