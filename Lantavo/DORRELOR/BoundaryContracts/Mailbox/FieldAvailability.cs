/*
 * Marks a field as needed, optional or forbidden; Needed is value 0, the default.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum FieldAvailability
{
    Needed,
    Optional,
    Forbidden,
}
