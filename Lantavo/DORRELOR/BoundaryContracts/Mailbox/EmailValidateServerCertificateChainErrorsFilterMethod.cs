/*
 * Selects which certificate chain errors are filtered for an email server; None has value 0.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum EmailValidateServerCertificateChainErrorsFilterMethod
{
    None,
    Revocation,
    All,
    SelfSigned
}
