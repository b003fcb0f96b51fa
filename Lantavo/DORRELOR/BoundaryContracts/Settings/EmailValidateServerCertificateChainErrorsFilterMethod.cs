/*
 * Matches the Mailbox enum of the same name member for member, but as a separate type its values
 * must be converted by cast.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum EmailValidateServerCertificateChainErrorsFilterMethod
{
    None,
    Revocation,
    All,
    SelfSigned
}
