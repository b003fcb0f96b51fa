namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    ///  Defines the possible types of jobs.
    /// </summary>
    public enum JobType
    {
        /// <summary>Job is a printing job</summary>
        Print = 1,

        /// <summary>Job is a copying/scanning job</summary>
        Copy = 2,

        /// <summary>Job is a scanning job</summary>
        Scan = 3,

        /// <summary>Job is an information sheet</summary>
        InfoSheet = 4,

        /// <summary>Job is a calibration sheet</summary>
        CalibrationSheet = 5,

        /// <summary>
        /// Job is a concurrent printing job. (Printing Job running in parallel to Copy/Scan)
        /// </summary>
        ConcurrentPrint = 6
    }
}
