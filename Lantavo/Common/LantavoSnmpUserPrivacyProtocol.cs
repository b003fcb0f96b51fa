namespace De.Lantavo.Common
{
    /// <summary>
    /// The privacy (encryption) protocols of an SNMPv3 user.
    /// </summary>
    public enum LantavoSnmpUserPrivacyProtocol
    {
        /// <summary>
        /// AES with a 256 bit key.
        /// </summary>
        Aes256,
    }
}
