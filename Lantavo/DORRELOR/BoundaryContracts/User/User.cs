using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents an authentication provider of certain type to a person
/// </summary>
public class User
{
    /// <summary>
    /// must be unique. depending on <see cref="AllowedUserEdits"/>
    /// only administrator can change this tap card number.
    /// </summary>
    public string Identifier { get; set; } = string.Empty;
    /// <summary>
    /// Every string here except Language and Password starts empty, so an unset value reads as an
    /// empty string, never null.
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;
    public string UserSid { get; set; } = string.Empty;
    /// <summary>
    /// Role links are kept as identifier strings matching Role.Identifier; the collection is
    /// get-only and starts empty.
    /// </summary>
    public ICollection<string> RoleIdentifiers { get; } = new Collection<string>();

    public bool IsActive { get; set; }
    public AllowedUserEdits AllowedEdits { get; set; }
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string CardNumber { get; set; } = string.Empty;
    public string? Language { get; set; }
    /// <summary>
    /// Only a flag; CardNumber keeps its value whether or not card sign-in is allowed.
    /// </summary>
    public bool AllowAuthenticateByCard { get; set; }

    // only for admins, only for login via admin pin
    public string? Password { get; set; }

    // only if not imported via LDAP. Currently not required by business logic or app logic.
    public byte[]? ClientAuthenticationSalt { get; set; }
    /// <summary>
    /// Every salt and secret array may be null, so readers check each before use.
    /// </summary>
    public byte[]? ClientAuthenticationSecret { get; set; }
    public byte[]? ServerAuthenticationSalt { get; set; }
    public byte[]? ServerAuthenticationSecret { get; set; }
}
