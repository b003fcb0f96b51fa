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
    public class LantavoIpcReplyPrintFinished : LantavoIpcReplyCommandFinished
    {
        /// <summary>
        /// Gets the print job information.
        /// </summary>
        /// <value>
        /// The print job information.
        /// </value>
        [DataMember]
        public LantavoPrinterReturnInfo PrinterReturnInfo { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyPrintFinished" /> class.
        /// </summary>
        /// <param name="returnInfo">The return information.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="logFile">The log file.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyPrintFinished(LantavoPrinterReturnInfo returnInfo, bool success, string logFile, Guid info)
            : base(success, logFile, info)
        {
            // The return info may be null; success and log file are set by the base.
            PrinterReturnInfo = returnInfo;
        }

        #endregion
    }
}
