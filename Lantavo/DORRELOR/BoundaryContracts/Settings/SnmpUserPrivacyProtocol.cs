/*
 * Selects the SNMP user privacy cipher: none, DES, Triple DES, or AES with three key sizes.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum SnmpUserPrivacyProtocol
{
    None,
    Des,
    TripleDes,
    Aes128,
    Aes192,
    Aes256
}
