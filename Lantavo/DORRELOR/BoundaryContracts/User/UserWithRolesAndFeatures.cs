using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents a <see cref="User"/> with his role and feature assignments expanded
/// </summary>
public class UserWithRolesAndFeatures : User
{
    public ICollection<Role> Roles { get; } = new Collection<Role>();
    public ICollection<Feature> Features { get; } = new Collection<Feature>();
}
