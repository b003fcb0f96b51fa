/*
 * Selects the SNMP user authentication protocol: none, MD5 or SHA-1.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum SnmpUserAuthenticationProtocol
{
    None,
    Md5,
    Sha1
}
