/*
 * Records a mailbox download as none, pending, finished or failed.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum MailboxDownloadState
{
    None,
    Pending,
    Finished,
    Failed
}
