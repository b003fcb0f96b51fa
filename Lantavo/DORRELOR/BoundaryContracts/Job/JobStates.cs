using System;

namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Bit 0x01 is unused and values start at 0x02. ReadyForSubmission is 128 (0x80). None (0)
    /// means no bit is set.
    /// </summary>
    [Flags]
    public enum JobStates
    {
        /// <summary>None</summary>
        None = 0,
        /// <summary>Pending</summary>
        Pending = 0x02,
        /// <summary>Done</summary>
        Done = 0x04,
        /// <summary>Error</summary>
        Error = 0x08,
        /// <summary>Canceled</summary>
        Canceled = 0x10,
        /// <summary>Paused</summary>
        Paused = 0x20,
        /// <summary>Empty</summary>
        Empty = 0x40,
        /// <summary>Job is ready for submission, was produced with intermediate report.</summary>
        ReadyForSubmission = 128
    }
}
