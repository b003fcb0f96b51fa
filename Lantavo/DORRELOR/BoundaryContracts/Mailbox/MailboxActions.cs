/*
 * Flags, one bit per mailbox action, so a single value can grant several; None means no bits set.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

[Flags]
public enum MailboxActions
{
    None = 0,
    CanBeRead = 1 << 0,
    CanBeWritten = 1 << 1,
    CanBeCleaned = 1 << 2,
    CanBeTransfered = 1 << 3,
    CanTestConnection = 1 << 4,
    CanTestConnectionExplicitly = 1 << 5,
}
