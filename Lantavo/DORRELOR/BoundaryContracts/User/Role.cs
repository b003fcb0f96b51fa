/*
 * Describes a role as a named set of feature identifiers, with an active flag and the edits
 * allowed on it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents a <see cref="Feature"/> collection in the MFD
/// </summary>
public class Role
{
    public string Identifier { get; set; } = string.Empty;
    public string? LocalizationKey { get; set; }

    public string DisplayName { get; set; } = string.Empty;
    public bool IsActive { get; set; }
    /// <summary>
    /// This holds identifiers, not Feature objects. It is get-only, so fill it in place.
    /// </summary>
    public ICollection<string> FeatureIdentifiers { get; } = new Collection<string>();

    public AllowedRoleEdits AllowedEdits { get; set; }

}
