namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Represents a mailbox state.
    /// </summary>
    public record MailboxState
    {
        #region Properties
        /// <summary>
        /// Gets a value indicating if the mailbox is authenticated.
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Gets a value indicating if the file system mailbox is busy cleaning up files.
        /// </summary>
        public bool CleanupInProgress { get; set; }
        #endregion
    }
}
