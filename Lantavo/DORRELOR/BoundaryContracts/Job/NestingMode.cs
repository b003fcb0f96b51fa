namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Unknown (0) differs from None (1). None explicitly turns nesting off, while Unknown leaves
    /// it unspecified.
    /// </summary>
    public enum NestingMode
    {
        /// <summary>Unspecified</summary>
        Unknown=0,
        /// <summary>No nesting is used</summary>
        None=1,
        /// <summary>Nest only the copies</summary>
        Copies=2,
        /// <summary>Nest the pages in a set and copies containing the set</summary>
        InOrder=3,
        /// <summary>Create the sets and nest the resulting new set's copies together</summary>
        Reorder=4,
        /// <summary>Nest pages of different jobs together</summary>
        MultipleJobs=5
    }
}
