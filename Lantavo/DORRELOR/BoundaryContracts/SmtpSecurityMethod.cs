/*
 * SMTP connection security; None is zero, then Tls and StartTls.
 */
namespace DORRELOR.BoundaryContracts
{
    public enum SmtpSecurityMethod
    {
        None,
        Tls,
        StartTls,
    }
}
