/*
 * Chooses the mail retrieval protocol, POP3 or IMAP, with Unknown as zero.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum EmailRetrieveServerType
{
    Unknown,
    Pop3,
    Imap
}
