/*
 * Flags for mailbox state: None is 0, and Busy and Authenticated can be set together.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

[Flags]
public enum MailboxStatus
{
    None,
    Busy = 1 << 0,
    Authenticated = 1 << 1
}
