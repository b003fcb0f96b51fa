using DORRELOR.BoundaryContracts.Common;

namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Represents a simple mailbox.
    /// </summary>
    public class SimpleMailbox
    {
        /// <summary>
        /// Gets or sets this mailbox's unique identifier within the local instance.
        /// </summary>
        /// <value>The unique identifier of this mailbox type within the local instance.</value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of a mailbox.
        /// </summary>
        /// <value>The name of a mailbox.</value>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the display full path of this mailbox.
        /// </summary>
        /// <value>The full path to display for this mailbox; may be localized.</value>
        public string DisplayFullPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the localization key for the name and reference.
        /// </summary>
        /// <value>The localization key for the name and reference.</value>
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Gets or sets the mailbox logo as a byte array.
        /// </summary>
        /// <value>The mailbox logo as a byte array.</value>
        public byte[] MailboxLogo { get; set; } = [];


        /// <summary>
        /// Gets or sets the naming schema.
        /// </summary>
        /// <value>The naming schema.</value>
        public string NamingSchema { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the recipient email address.
        /// </summary>
        /// <value>The recipient email address.</value>
        public string RecipientEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the tag type for this StoredObject.
        /// </summary>
        /// <value>The tag type for this StoredObject.</value>
        public TagType TagType { get; set; }

        /// <summary>
        /// Gets or sets the group of this mailbox.
        /// </summary>
        /// <value>The group of this mailbox.</value>
        public MailboxGroup Group { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox represents a mailbox local to this instance.
        /// </summary>
        /// <value>True if this mailbox represents a mailbox local to this instance, False if not.</value>
        public bool IsLocal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox can be written to.
        /// </summary>
        /// <value>True if this mailbox can be written to, false if not.</value>
        public bool CanBeWritten { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox can be the source for transfers.
        /// </summary>
        /// <value>True if this mailbox can be the source for transfers, false if not.</value>
        public bool CanBeTransfered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox can be cleaned.
        /// </summary>
        /// <value>True if this mailbox can be cleaned, false if not.</value>
        public bool CanBeCleaned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox can be read from.
        /// </summary>
        /// <value>True if this mailbox can be read from, false if not.</value>
        public bool CanBeRead { get; set; }

        /// <summary>
        /// Gets or sets the default scan target folder.
        /// </summary>
        /// <value>The default scan target folder.</value>
        public MailboxObject? DefaultScanTargetFolder { get; set; }

        /// <summary>
        /// Gets or sets the naming schema counter.
        /// </summary>
        /// <value>The naming schema counter (0 if not needed).</value>
        public int NamingSchemaCounter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this mailbox allows manual entries.
        /// </summary>
        /// <value>True if this mailbox allows manual entries, false if not.</value>
        public bool ManualEntry { get; set; }

        /// <summary>
        /// Gets or sets the email recipient mode.
        /// </summary>
        /// <value>The email recipient mode.</value>
        public EmailAddressMode EmailRecipientMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an overwrite warning should be displayed.
        /// </summary>
        /// <value>True if an overwrite warning should be displayed, false if not.</value>
        public bool ShowOverwriteWarning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the last valid connection state.
        /// </summary>
        /// <value>The last valid connection state.</value>
        public MailboxConnectionState LastValidState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the status of this mailbox.
        /// </summary>
        /// <value>The status of this mailbox.</value>
        public MailboxStatus Status { get; set; }
    }
}
