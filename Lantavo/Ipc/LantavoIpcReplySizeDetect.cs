using System;
using System.IO;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply command for size detect .
    /// </summary>
    [DataContract]
    public class LantavoIpcReplySizeDetect : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="LantavoIpcReplySizeDetect"/> is complete.
        /// </summary>
        /// <value><c>true</c> if complete; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Complete { get; private set; }

        /// <summary>
        /// Gets the detail.
        /// </summary>
        /// <value>The detail.</value>
        [DataMember]
        public LantavoFileDetail FileDetail { get; private set; }

        /// <summary>
        /// Gets the name of the log file.
        /// </summary>
        /// <value>The name of the log file.</value>
        [DataMember]
        public string LogFile { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplySizeDetect"/> class.
        /// </summary>
        /// <param name="fileDetail">The file detail.</param>
        /// <param name="complete">if set to <c>true</c> [complete].</param>
        /// <param name="info">The info.</param>
        /// <param name="logFile">The log file.</param>
        public LantavoIpcReplySizeDetect(LantavoFileDetail fileDetail, bool complete, Guid info, string logFile)
            : this(info)
        {
            // A null detail is rejected because the trace call below reads its members.
            FileDetail = fileDetail ?? throw new ArgumentNullException("fileDetail");
            Complete = complete;
            LogFile = logFile;
            // Logging happens in the constructor, so each size-detect reply built this way writes
            // one trace line; the JSON path skips it.
            LantavoTracer.TraceInfo("Size detect: File {0}, Type {1}, {2} pages", Path.GetFileName(fileDetail.OriginalFileName), fileDetail.FileType, fileDetail.TotalNumberOfPages);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplySizeDetect"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcReplySizeDetect(Guid info)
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
            // FileDetail is formatted through its own ToString.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", FileDetail={0}, Complete={1}, LogFile={2}", FileDetail, Complete, LogFile);
        }
        #endregion
    }
}
