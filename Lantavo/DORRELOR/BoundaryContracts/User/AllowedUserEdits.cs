/*
 * Flags for a user: whether it is local, plus the allowed rename, delete, role and password
 * changes.
 */
namespace DORRELOR.BoundaryContracts.User;

[Flags]
public enum AllowedUserEdits
{
    IsLocal = 1 << 0,
    AllowRename = 1 << 1,
    AllowDelete = 1 << 2,
    AllowChangeRoles = 1 << 3,
    AllowChangePassword = 1 << 4
}
