namespace De.Lantavo.Common.Components
{
    /// <summary>
    /// The kind of mailbox a scan is delivered to.
    /// </summary>
    public enum LantavoMailboxGroup
    {
        /// <summary>
        /// No group has been assigned.
        /// </summary>
        Unknown,
        Local,
        NetworkDrive,
        Ftp,
        Email,
        Cloud
    }
}
