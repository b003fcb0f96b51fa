namespace DORRELOR.BoundaryContracts.Billing
{
    /// <summary>
    ///  Those types are the output types of the printers.
    /// </summary>
    public enum CounterType
    {
        /// <summary>
        /// Unknown 0 is what a new CounterEntry holds.
        /// </summary>
        Unknown = 0,
        TotalRun = 1,
        CounterA = 2,
        CounterB = 3,
        CounterC = 4,
        CounterD = 5,
        CounterE = 6,
        CounterF = 7,
        CounterG = 8
    }
}
