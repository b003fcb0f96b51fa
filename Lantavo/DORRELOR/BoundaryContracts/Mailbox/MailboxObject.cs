using DORRELOR.BoundaryContracts.Mailbox.Enumerations;
using DORRELOR.Toolbox.IO.Objects;

namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Extends FileInfoBasic with the flags a mailbox listing needs to tell files from directories
    /// and to mark the mailbox root.
    /// </summary>
    public record MailboxObject : FileInfoBasic
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating if the item is a file or not.
        /// </summary>
        /// <remarks>Directories will return false.</remarks>
        public bool IsFile { get; set; }

        /// <summary>
        /// Gets a value indicating if the item is the root mailbox.
        /// </summary>
        public bool IsRoot { get; set; }
        #endregion
    }
}
