using System.Runtime.Serialization;
using De.Lantavo.Common;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply with a separated page file.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyMultipagePs : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the file path.
        /// </summary>
        /// <value>The file path.</value>
        [DataMember]
        public string PageFilePath { get; private set; }

        /// <summary>
        /// Gets the index of the page.
        /// </summary>
        /// <value>The index of the page.</value>
        [DataMember]
        public int PageIndex { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyMultipagePs"/> class.
        /// </summary>
        /// <param name="pageFilePath">Path to the file when the result is there.</param>
        /// <param name="pageIndex">Page index.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyMultipagePs(string pageFilePath, int pageIndex, System.Guid info)
            : base(info)
        {
            // The path and index are stored unchanged; neither is checked.
            PageFilePath = pageFilePath;
            PageIndex = pageIndex;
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
            // The path is labelled FilePath in the text form.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", FilePath={0}, PageIndex={1}", PageFilePath, PageIndex);
        }

        #endregion
    }
}
