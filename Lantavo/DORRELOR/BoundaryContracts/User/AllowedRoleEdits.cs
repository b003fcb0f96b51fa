/*
 * Flags for a role: whether it is local, and whether it may be renamed or deleted.
 */
namespace DORRELOR.BoundaryContracts.User;

[Flags]
public enum AllowedRoleEdits
{
    IsLocal = 1 << 0,
    AllowRename = 1 << 1,
    AllowDelete = 1 << 2
}
