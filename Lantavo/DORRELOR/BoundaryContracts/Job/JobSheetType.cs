namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    /// Leading is 0, so an unset JobSheetType reads as Leading.
    /// </summary>
    public enum JobSheetType
    {
        /// <summary>Leading job sheet</summary>
        Leading = 0,
        /// <summary>Trailing job sheet</summary>
        Trailing = 1,
        /// <summary>Separator job sheet</summary>
        Separator = 2,
        /// <summary>External job sheet</summary>
        External = 3
    }
}
