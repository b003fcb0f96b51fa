namespace DORRELOR.BoundaryContracts.Settings
{
    /// <summary>
    ///     Simple Network Management Protocol (SNMP).
    /// </summary>
    public class SnmpSetting
    {
        /// <summary>
        ///     Gets or sets the port.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        ///     Gets or sets the minimum SNMPv1/SNMPv2 protocol version which shall be accepted.
        /// </summary>
        public int MinimumAcceptedProtocolVersion { get; set; }

        /// <summary>
        ///     Gets or sets the community name string.
        /// </summary>
        public string Community { get; set; }

        /// <summary>
        ///     Gets or sets the engine identifier.
        /// </summary>
        public string EngineId { get; set; }

        /// <summary>
        ///     Gets or sets the user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        ///     Gets or sets the password for authentication or encryption (Privacy).
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     Gets or sets the algorithm for authenticating the users.
        /// </summary>
        public SnmpUserAuthenticationProtocol UserAuthenticationProtocol { get; set; }

        /// <summary>
        ///     Gets or sets the algorithm for encrypting the data.
        /// </summary>
        public SnmpUserPrivacyProtocol UserPrivacyProtocol { get; set; }
    }
}
