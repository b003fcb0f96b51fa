using System;
using System.Collections.Generic;
using InvalidOperationException = System.InvalidOperationException;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Contains settings for an email print preset.</summary>
    public class EmailPrintSettings {
        /// <summary>Gets or sets the type of the server.</summary>
        /// <value>The type of the server.</value>
        public EmailRetrieveServerType ServerType { get; set; }
        /// <summary>Gets or sets the name of the server.</summary>
        /// <value>The name of the server.</value>
        public String ServerName { get; set; } = String.Empty;
        /// <summary>Gets or sets the name of the user.</summary>
        /// <value>The name of the user.</value>
        public String UserName { get; set; } = String.Empty;
        /// <summary>Gets or sets the type of the connection security.</summary>
        /// <value>The type of the connection security.</value>
        public SmtpSecurityMethod ConnectionSecurityType { get; set; }
        /// <summary>Gets or sets the port number.</summary>
        /// <value>The port number.</value>
        public UInt16 PortNumber { get; set; }
        /// <summary>Gets or sets the password.</summary>
        /// <value>The password.</value>
        public String Password { get; set; } = String.Empty;
        /// <summary>Gets or sets the email address.</summary>
        /// <value>The email address.</value>
        public String EmailAddress { get; set; } = String.Empty;
        /// <summary>Gets or sets the polling interval.</summary>
        /// <value>The polling interval.</value>
        public Double PollingInterval { get; set; }
        /// <summary>Gets or sets the inbox folder.</summary>
        /// <value>The inbox folder.</value>
        public String InboxFolder { get; set; } = String.Empty;
        /// <summary>Gets or sets a value indicating whether [on hold].</summary>
        /// <value><c>true</c> if [on hold]; otherwise, <c>false</c>.</value>
        public Boolean OnHold { get; set; }
        /// <summary>Gets the email send custom keyword dictionary.</summary>
        /// <value>The email send custom keyword dictionary.</value>
        public IDictionary<EmailSendCustomKeyword, String> EmailSendCustomKeywordDictionary { get; } = new Dictionary<EmailSendCustomKeyword, String>();
    }
}
