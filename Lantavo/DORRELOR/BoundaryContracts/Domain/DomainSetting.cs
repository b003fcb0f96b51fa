/*
 * Configures a domain connection: SSL usage, server, container, credentials, whether card
 * authentication is allowed and which field holds the card number, plus a map from domain groups
 * to roles.
 */
using System.Collections.Generic;

namespace DORRELOR.BoundaryContracts.Domain
{
    public class DomainSetting
    {
        public SslUsage SslUsage { get; set; }

        public string ServerName { get; set; } = string.Empty;

        public string Container { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string? Password { get; set; }

        public bool AllowAuthenticateByCard { get; set; } = false;

        public string CardNumberFieldName { get; set; } = string.Empty;

        /// <summary>
        /// Get-only map filled in place; it uses the default case-sensitive string comparer for
        /// group keys.
        /// </summary>
        public Dictionary<string, string> DomainGroupToRoleDictionary { get; } = new Dictionary<string, string>();
    }
}
