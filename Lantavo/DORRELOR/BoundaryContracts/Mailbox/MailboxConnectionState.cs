/*
 * Records a mailbox connection test as unknown, succeeded, failed, or still pending.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum MailboxConnectionState
{
    Unknown,
    ConnectionTestSuccessful,
    ConnectionTestFailed,
    ConnectionTestPending
}
