/*
 * Carries the node id and size detection method used to add a mailbox file to a job.
 */
using DORRELOR.BoundaryContracts.Job;

namespace DORRELOR.BoundaryContracts.Mailbox;

public record AddMailboxFileToJobCommand
{
    public string NodeId { get; set; } = string.Empty;

    public FileSizeDetectionMethod DetectionMethod { get; set; }
}
