/*
 * SSL choices for a domain connection; zero means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Domain
{
    public enum SslUsage
    {
        Unknown = 0,
        Auto = 1,
        NoSsl = 2,
        Ssl = 3
    }
}
