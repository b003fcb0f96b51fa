namespace De.Lantavo.Common.Model
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The user accounting settings as they are exchanged with a client; a value left <c>null</c> is
    /// not changed when the setting is merged.
    /// </summary>
    [DataContract]
    public class LantavoUserAccountingSetting
    {
        /// <summary>
        /// Gets or sets whether secured print is enforced; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public bool? EnforceSecuredPrint { get; set; }

        /// <summary>
        /// Gets or sets whether accounts are cleared after a print job; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public bool? ClearAccountingAfterSubmitPrint { get; set; }

        /// <summary>
        /// Gets or sets whether accounts are cleared after a copy job; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public bool? ClearAccountingAfterSubmitCopy { get; set; }

        /// <summary>
        /// Gets or sets whether accounts are cleared after a scan job; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public bool? ClearAccountingAfterSubmitScan { get; set; }

        /// <summary>
        /// Gets or sets the polling interval of the domain server; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public int? DomainServerPollingInterval { get; set; }

        /// <summary>
        /// Gets or sets the domain server name; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public string DomainServerName { get; set; }

        /// <summary>
        /// Gets or sets the domain container; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public string DomainContainer { get; set; }

        /// <summary>
        /// Gets or sets whether users may log on by card; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public bool? DomainAllowAuthenticateByCard { get; set; }

        /// <summary>
        /// Gets or sets the SSL usage; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public LantavoSslUsage? DomainSslUsage { get; set; }

        /// <summary>
        /// Gets or sets the domain user name; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public string DomainUserName { get; set; }

        /// <summary>
        /// Gets or sets the encrypted domain password; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public string DomainPasswordEncrypted { get; set; }

        /// <summary>
        /// Gets or sets the salt of the domain password; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public byte[] DomainPasswordSalt { get; set; }

        /// <summary>
        /// Gets or sets the nonce of the domain password; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public byte[] DomainPasswordNonce { get; set; }

        /// <summary>
        /// Gets or sets the public key the domain password is encrypted for; <c>null</c> leaves it unchanged.
        /// </summary>
        [DataMember]
        public string DomainPasswordPublicKey { get; set; }

        /// <summary>
        /// Gets or sets the mapping of domain groups to roles.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> DomainGroupToRoleDictionary { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets whether <see cref="DomainGroupToRoleDictionary"/> holds the whole mapping and is applied.
        /// </summary>
        [DataMember]
        public bool DomainGroupToRoleDictionaryIsValid { get; set; }

        /// <summary>
        /// Gets or sets the mapping of domain attributes to user properties.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> DomainAttributeToPropertyDictionary { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets whether <see cref="DomainAttributeToPropertyDictionary"/> holds the whole mapping and is applied.
        /// </summary>
        [DataMember]
        public bool DomainAttributeToPropertyDictionaryIsValid { get; set; }

        /// <summary>
        /// Gets or sets the restrictions of the accounting fields by field number.
        /// </summary>
        [DataMember]
        public Dictionary<int, LantavoAccountingFieldRestriction> FieldRestriction { get; set; } = new Dictionary<int, LantavoAccountingFieldRestriction>();
    }
}
