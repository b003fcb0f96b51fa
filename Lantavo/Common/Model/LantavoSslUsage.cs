namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Whether the domain (LDAP) server is reached over SSL.
    /// </summary>
    public enum LantavoSslUsage
    {
        Unknown = 0,
        Auto = 1,
        NoSsl = 2,
        Ssl = 3
    }
}
