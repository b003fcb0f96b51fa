/*
 * Ranks editing access with explicit values 0 to 4, from NotApplicable up to PowerUser.
 */
namespace DORRELOR.BoundaryContracts.Media;

public enum EditingLevel
{
    NotApplicable = 0,
    Hidden = 1,
    Fixed = 2,
    User = 3,
    PowerUser = 4
}
