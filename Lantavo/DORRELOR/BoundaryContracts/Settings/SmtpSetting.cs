namespace DORRELOR.BoundaryContracts.Settings
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     Simple Mail Transfer Protocol Settings.
    /// </summary>
    public class SmtpSetting
    {
        /// <summary>
        ///     Gets or sets server certificate chain errors filter method.
        /// </summary>
        public EmailValidateServerCertificateChainErrorsFilterMethod ValidateServerCertificateChainErrorsFilterMethod { get; set; }

        /// <summary>
        ///     Gets or sets type of security used for <see cref="EmailSenderService.SendEmailAsync" />.
        /// </summary>
        public SmtpSecurityMethod ConnectionSecurityType { get; set; }

        /// <summary>
        ///     Gets or sets port number.
        /// </summary>
        public ushort PortNumber { get; set; }

        /// <summary>
        ///     Gets or sets server name.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        ///     Gets or sets user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        ///     Gets or sets password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     Gets or sets sender name.
        /// </summary>
        public string SenderName { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets sender address.
        /// </summary>
        public string SenderAddress { get; set; } = string.Empty;
    }

    /// <summary>
    ///     Test send request.
    /// </summary>
    public class SmtpTestSendContainer
    {
        /// <summary>
        ///     Gets or sets test recipient.
        /// </summary>
        [Required]
        public string TestRecipient { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets smtp settings.
        /// </summary>
        [Required]
        public SmtpSetting SmtpSettings { get; set; } = new();
    }

    /// <summary>
    ///     Test send result.
    /// </summary>
    public class SmtpTestSendResult
    {
        /// <summary>
        ///     Gets or sets success status.
        /// </summary>
        public bool Successful { get; set; }
    }
}
