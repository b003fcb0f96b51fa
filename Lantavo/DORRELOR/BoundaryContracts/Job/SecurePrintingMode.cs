/*
 * Selects whether secure printing requires nothing, a user, or a secure token.
 */
namespace DORRELOR.BoundaryContracts.Job;

public enum SecurePrintingMode
{
    None,
    RequireUser,
    RequireSecureToken,
}
