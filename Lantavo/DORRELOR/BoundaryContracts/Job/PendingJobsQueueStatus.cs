/*
 * Queue status flags; Paused and UrgentJobsOnly can be set together, which gives 3.
 */
using System;

namespace DORRELOR.BoundaryContracts.Job
{
    [Flags]
    public enum PendingJobsQueueStatus
    {
        None = 0,
        Paused = 1,
        UrgentJobsOnly = 2
    }
}
