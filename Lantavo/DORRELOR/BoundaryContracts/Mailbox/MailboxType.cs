using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace DORRELOR.BoundaryContracts.Mailbox
{
    /// <summary>
    /// Represents a type of mailbox.
    /// </summary>
    [SuppressMessage("ReSharper", "CollectionNeverUpdated.Global")]
    [SuppressMessage("", "CA1034:NestedTypesShouldNotBeVisible", Justification = "The PropertyAvailabilities provides all settings to define what kind of user interface shall be build when user needs to input the several settings.")]
    [SuppressMessage("", "SA1649:FileNameMustMatchTypeName", Justification = "Reviewed.")]
    // We want to keep the naming in line with the class name.
    public record MailboxType
    {
        /// <summary>
        /// Gets or sets the display name for the mailbox type.
        /// </summary>
        /// <value>The display name for the mailbox type. May be empty.</value>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the key for lookups.
        /// </summary>
        /// <value>The localization key for lookups and replacement.</value>
        public string LocalizationKey { get; set; }

        /// <summary>
        /// Gets or sets the mailbox group this type belongs to.
        /// </summary>
        /// <value>The mailbox group this type belongs to.</value>
        public MailboxGroup Group { get; set; }

        /// <summary>
        /// Gets or sets the identification number of this mailbox type.
        /// </summary>
        /// <value>The identification number of the mailbox type.</value>
        /// <remarks>1-1200=Mailbox Types | 1001-1200=Reserved for new Plugin Mailboxes (SFTPFTPS | TwainPush).</remarks>
        public int MailboxTypeId { get; set; }

        /// <summary>
        /// Gets or sets the default port to use with this mailbox type.
        /// </summary>
        /// <value>The default port to use with this mailbox type.</value>
        public ushort DefaultPort { get; set; }

        /// <summary>
        /// Gets or sets the logo data of the mailbox.
        /// </summary>
        /// <value>The icon of the mailbox.</value>
        public byte[] MailboxLogo { get; set; }

        #region NEEDED

        /// <summary>
        /// Gets or sets a value indicating whether an user name needs to entered by a user or is readable from the settings.
        /// </summary>
        /// <value>True if an user name needs to entered by a user or is readable from the settings, False if not.</value>
        public FieldAvailability UserNameNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a password needs to entered by a user or is readable from the settings.
        /// </summary>
        /// <value>True if a password needs to entered by a user or is readable from the settings, False if not.</value>
        public FieldAvailability PasswordNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an url needs to entered by a user or is determined from a server and port.
        /// </summary>
        /// <value>True if an url needs to entered by an user or is determined from a server and port, False if not.</value>
        public FieldAvailability UrlNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an Unified Naming Convention (UNC) path is required.
        /// </summary>
        /// <value>True if an Unified Naming Convention (UNC) path is required, False if not.</value>
        public FieldAvailability UncNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an server name or IP needs to entered by a user is required.
        /// </summary>
        /// <value>True if an server name or IP needs to entered by an user, False if not.</value>
        public FieldAvailability ServerNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an port number needs to entered by a user or is readable from the settings.
        /// </summary>
        /// <value>True if a port number needs to entered by a user or is readable from the settings, False if not.</value>
        public FieldAvailability PortNumberNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a naming schema needs to/can be entered by a user.
        /// </summary>
        /// <value>True if a naming schema needs to entered by a user, false if not.</value>
        public FieldAvailability NamingSchemaNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the naming schema counter is needed within a mailbox.
        /// </summary>
        /// <value>True if a naming schema counter is needed within a mailbox, false if not.</value>
        public FieldAvailability NamingSchemaCounterNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a default scan target folder is needed.
        /// </summary>
        /// <value>True if a default scan target folder is needed, false if not.</value>
        public FieldAvailability DefaultScanTargetFolderNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a root folder is needed.
        /// </summary>
        /// <value>True if a root folder is needed, false if not.</value>
        public FieldAvailability RootFolderNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the SMTP connection security type is needed.
        /// </summary>
        /// <value>True if the SMTP connection security type is needed, false if not.</value>
        public FieldAvailability ConnectionSecurityTypeNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the SSL certificate filter method is needed.
        /// </summary>
        /// <value>True if the SSL certificate filter method is needed, false if not.</value>
        public FieldAvailability ValidateServerCertificateChainErrorsFilterMethodNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the recipient email address is needed.
        /// </summary>
        /// <value>True if the recipient email address is needed, false if not.</value>
        public FieldAvailability RecipientEmailAddressNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the connection test can be carried out.
        /// </summary>
        /// <value>True if the connection test can be carried out, false if not.</value>
        public FieldAvailability ConnectionTestNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the explicit test is possible.
        /// </summary>
        /// <value>True if the explicit test is possible, false if not.</value>
        public FieldAvailability ExplicitTestPossible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sender email address is needed.
        /// </summary>
        /// <value>True if the sender email address is needed, false if not.</value>
        public FieldAvailability SenderEmailAddressNeeded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the settings needed for Azure Active Directory.
        /// </summary>
        /// <value>True if the azure active directory setting are needed, false if not.</value>
        public FieldAvailability CloudServiceAuthenticationNeeded { get; set; }

        #endregion

        #region SERVICE INFORMATION

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to write into the mailbox.
        /// </summary>
        /// <value>True if it is allowed to write into the mailbox, false it is not.</value>
        public bool CanBeWritten { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to read from the mailbox.
        /// </summary>
        /// <value>True if it is allowed to read from the mailbox, false it is not.</value>
        public bool CanBeRead { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to transfer from the mailbox to another mailbox.
        /// </summary>
        /// <value>True if it is allowed to transfer from the mailbox to another mailbox, false it is not.</value>
        public bool CanBeTransfered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to clean the mailbox.
        /// </summary>
        /// <value>True if it is allowed to clean the mailbox, false it is not.</value>
        public bool CanBeCleaned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is allowed to test the connection from the mailbox.
        /// </summary>
        /// <value>True if it is allowed to test the connection from the mailbox, false it is not.</value>
        public bool CanTestConnection { get; set; }

        #endregion
    }
}
