namespace De.Lantavo.Common
{
    /// <summary>
    /// The authentication protocols of an SNMPv3 user.
    /// </summary>
    public enum LantavoSnmpUserAuthenticationProtocol
    {
        /// <summary>
        /// HMAC with SHA-1.
        /// </summary>
        Sha1,
    }
}
