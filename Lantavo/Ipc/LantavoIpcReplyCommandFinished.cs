using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply command - finished.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyCommandFinished : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets a value indicating whether this <see cref="LantavoIpcReplyCommandFinished"/> is success.
        /// </summary>
        /// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Success { get; private set; }

        /// <summary>
        /// Gets the name of the log file.
        /// </summary>
        /// <value>The name of the log file.</value>
        [DataMember]
        public string LogFile { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyCommandFinished" /> class.
        /// </summary>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="logFile">The log file.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyCommandFinished(bool success, string logFile, Guid info)
            : base(info)
        {
            // The flag and log file are set once here and exposed read-only afterwards; the print
            // and histogram replies fill them through this constructor.
            Success = success;
            // The log file may be null; nothing here checks it.
            LogFile = logFile;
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
            // This text form is inherited by the print and histogram finished replies.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", Success={0}, LogFile={1}", Success, LogFile);
        }

        #endregion
    }
}
