/*
 * Holds one accounting entry: identifier and value strings that start empty, an active flag, and
 * an optional password plus client and server authentication salt and secret arrays that stay null
 * until set.
 */
namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingEntry
    {
        public string Identifier { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public bool IsActive { get; set; }

        public string? Password { get; set; }

        public byte[]? ClientAuthenticationSalt { get; set; }

        public byte[]? ClientAuthenticationSecret { get; set; }

        public byte[]? ServerAuthenticationSalt { get; set; }

        public byte[]? ServerAuthenticationSecret { get; set; }
    }
}
