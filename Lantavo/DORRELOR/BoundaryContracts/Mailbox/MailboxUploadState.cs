namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Represents the upload state of a mailbox.
    /// </summary>
    public record MailboxUploadState
    {
        /// <summary>
        /// Gets or sets a value indicating whether a upload is in progress.
        /// </summary>
        /// <value>True if a upload is in progress, False if not.</value>
        public bool InProgress { get; set; }
    }
}
