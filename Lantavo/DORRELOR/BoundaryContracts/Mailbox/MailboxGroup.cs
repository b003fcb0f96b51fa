/*
 * Groups mailboxes by storage kind, with Unknown as the zero value.
 */
namespace DORRELOR.BoundaryContracts.Mailbox;

public enum MailboxGroup
{
    Unknown,
    Local,
    NetworkDrive,
    Ftp,
    Email,
    Cloud
}
