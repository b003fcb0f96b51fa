/*
 * Chooses where an email address comes from: explicit, the user's email, or manual entry.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum EmailAddressMode
{
    Explicit,
    UserEmail,
    ManualEntry
}
