using System;
using DORRELOR.BoundaryContracts.Common;
using DORRELOR.BoundaryContracts.General;
using DORRELOR.BoundaryContracts.Mailbox.Enumerations;

namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Represents mailbox to work with.
    /// </summary>
    public record MailboxInfo
    {
        #region Properties
        /// <summary>
        /// Gets the user name used for authentication
        /// to remote resources like UNC paths, SharePoint and FTP sites.
        /// </summary>
        /// <remarks>This information is also used on Standard Online mailboxes (Exchange, IMAP, POP3 and Gmail).</remarks>
        public string UserName { get; set; } = string.Empty;

        /// <summary>
        /// Gets the password used for authentication
        /// to remote resources like UNC paths, SharePoint and FTP sites.
        /// </summary>
        /// <remarks>This information is also used on Standard Online mailboxes (Exchange, IMAP, POP3 and Gmail).</remarks>
        public string Password { get; set; }

        /// <summary>
        /// Gets the URL of the mailbox.
        /// </summary>
        /// <remarks>This property is only valid for mailbox Exchange Web Service.</remarks>
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Gets the UNC to the mailbox.
        /// </summary>
        /// <remarks>This property is only valid for mailbox File System.</remarks>
        public string Unc { get; set; } = string.Empty;

        /// <summary>
        /// Gets the server to be used for online mailboxes, like Exchange Web Service, IMAP, POP3 or Gmail.
        /// </summary>
        /// <remarks>This is only valid for online mailboxes.</remarks>
        public string Server { get; set; } = string.Empty;

        /// <summary>
        /// Gets the port to be used for online mailboxes, like Exchange Web Service, IMAP, POP3 or Gmail.
        /// </summary>
        /// <remarks>This is only valid for online mailboxes.</remarks>
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the file naming schema.
        /// The schema is defining how fields defines by <see cref="NamingSchemaCounter"/>
        /// are written as the file name when messages are downloaded.
        /// </summary>
        /// <remarks>This is only valid for mailbox type File System and Folder.</remarks>
        public string NamingSchema { get; set; } = string.Empty;

        /// <summary>
        /// Gets the numbers used in the <see cref="NamingSchema"/> property.
        /// </summary>
        /// <remarks>This is only valid for mailbox type File System and Folder.</remarks>
        public int NamingSchemaCounter { get; set; }

        /// <summary>
        /// Gets a value pointing to the root folder given by an online mailbox.
        /// </summary>
        public string RootFolder { get; set; } = string.Empty;

        /// <summary>
        /// Gets the connection method for secure mailbox communication.
        /// </summary>
        public SmtpSecurityMethod ConnectionSecurityType { get; set; }

        /// <summary>
        /// Gets a value defining how the server and its certificate is validated.
        /// </summary>
        public EmailValidateServerCertificateChainErrorsFilterMethod ValidateServerCertificateChainErrorsFilterMethod { get; set; }

        /// <summary>
        /// Gets a value used for connection testing when using mailboxes of type SMTP.
        /// </summary>
        public string RecipientEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets a value indicating if the connection to the mailbox
        /// can be tested with a "TEST" button.
        /// <value><c>true</c> if can be tested; otherwise, <c>false</c>.</value>
        /// </summary>
        public bool CanTestConnection { get; set; }

        /// <summary>
        /// Gets a value defining the sender name.
        /// </summary>
        /// <remarks>This is only valid when mailbox type equals to SMTP or Folder.</remarks>
        public string SenderName { get; set; } = string.Empty;

        /// <summary>
        /// Gets a value defining the sender email address.
        /// </summary>
        /// <remarks>This is only valid when mailbox type equals to SMTP or Folder.</remarks>
        public string SenderEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Gets the mailbox type unique ID.
        /// </summary>
        public int MailboxTypeId { get; set; }

        /// <summary>
        /// Gets a value describing which category/section this mailbox listed.
        /// </summary>
        public MailboxGroup Group { get; set; }

        /// <summary>
        /// Gets a value pointing to if this mailbox is the Local mailbox.
        /// </summary>
        public bool IsLocal { get; set; }

        /// <summary>
        /// Gets the mailbox folder identifier (=folder path) in the form of a unique GUID.
        /// </summary>
        /// <remarks>This is only valid for mailboxes pointing to folders.</remarks>
        public Guid MailboxFolderId { get; set; }

        /// <summary>
        /// Gets a value pointing to a embedded image displaying the mailbox type logo
        /// that is database stored as binary array.
        /// </summary>
        public byte[] MailboxLogo { get; set; } = Array.Empty<byte>();

        /// <summary>
        /// Gets a value indicating the last valid state
        /// of the mailbox connection.
        /// </summary>
        public MailboxConnectionState LastValidState { get; set; }

        /// <summary>
        /// Gets the mailbox unique ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets a value pointing to localized texts about the mailbox.
        /// </summary>
        public string LocalizationKey { get; set; } = string.Empty;

        /// <summary>
        /// Gets the name of the mailbox.
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Gets a value pointing to additional information about the mailbox.
        /// </summary>
        public TagType TagType { get; set; }

        /// <summary>
        /// Gets a value indicating if the mailbox is active or not.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets a value indicating if the mailbox is in use.
        /// </summary>
        public bool IsInUse { get; set; }

        /// <summary>
        /// Gets the order number used to sort the mailboxes.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Gets a value indicating if the mailbox is personal meaning it belongs under "Personal Mailboxes".
        /// </summary>
        /// <remarks>This is only valid for File System and SMTP.</remarks>
        public bool IsPrivate { get; set; }

        /// <summary>
        /// Gets the user SID permitted to work with this mailbox.
        /// </summary>
        /// <remarks>This is only valid for "Predefined" mailboxes, ie. ones set from Group Policies.</remarks>
        public string UserSid { get; set; } = string.Empty;

        /// <summary>
        /// Gets the file system and folder mailbox's scan to folder path.
        /// </summary>
        public MailboxObject DefaultScanTargetFolder { get; set; } = null!;

        /// <summary>
        /// Gets a value defining how the SMTP server should encode the recipient's email address.
        /// </summary>
        public EmailAddressMode EmailRecipientMode { get; set; }

        /// <summary>
        /// Gets a value indicating if the given SID user is
        /// permitted to delete items from the mailbox.
        /// </summary>
        /// <remarks>This is only valid for "Predefined" mailboxes, ie. ones set from Group Policies.</remarks>
        public bool CanBeCleaned { get; set; }

        /// <summary>
        /// Gets a value indicating if the given SID user is
        /// permitted to read the mailbox.
        /// </summary>
        /// <remarks>This is only valid for "Predefined" mailboxes, ie. ones set from Group Policies.</remarks>
        public bool CanBeRead { get; set; }

        /// <summary>
        /// Gets a value indicating if the given SID user is
        /// permitted to transfer items between file system mailboxes.
        /// </summary>
        /// <remarks>This is only valid for "Predefined" and "Private" mailboxes, ie. ones set from Group Policies and user's own local ones.</remarks>
        public bool CanBeTransfered { get; set; }

        /// <summary>
        /// Gets a value indicating if the given SID user is
        /// permitted to write and upload from the mailbox.
        /// </summary>
        /// <remarks>This is only valid for "Predefined" mailboxes, ie. ones set from Group Policies.</remarks>
        public bool CanBeWritten { get; set; }

        /// <summary>
        /// Gets a value indicating if an overwrite warning should be displayed
        /// before files are transferred between file system mailboxes.
        /// </summary>
        /// <remarks>This is only valid for "Private" mailboxes, ie. user's own local ones.</remarks>
        public bool ShowOverwriteWarning { get; set; }

        /// <summary>
        /// Gets a value if a mailbox was manually entered, as
        /// new mailboxes need validation for <see cref="NamingSchema"/> and <see cref="NamingSchemaCounter"/>.
        /// </summary>
        public bool ManualEntry { get; set; }

        /// <summary>
        /// Gets the mailbox "DisplayName" combined with the full mailbox path.
        /// </summary>
        /// <value>The display full path.</value>
        public string DisplayFullPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets the mailbox lifecycle status.
        /// </summary>
        public MailboxStatus Status { get; set; }
        #endregion
    }
}
