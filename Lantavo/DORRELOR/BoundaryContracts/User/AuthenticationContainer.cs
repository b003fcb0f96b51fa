/*
 * Carries an authenticated user's sid, display name, language, claims and features.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Contains information about an authenticated user
/// </summary>
public class AuthenticationContainer
{
    public string? UserSid { get; set; }
    public string? DisplayName { get; set; }
    public string? Language { get; set; }
    /// <summary>
    /// Claims and Features are get-only, so fill the existing collections.
    /// </summary>
    public ICollection<Claim> Claims { get; } = new Collection<Claim>();
    public ICollection<Feature> Features { get; } = new Collection<Feature>();
}
