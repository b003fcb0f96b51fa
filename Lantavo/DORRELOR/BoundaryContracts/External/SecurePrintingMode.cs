namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    ///  The mode of secure printing.  See also P 8002-1 
    /// </summary>
    public enum SecurePrintingMode
    {
        /// <summary>
        ///  Values greater than 0 means that the job contains restrictive
        ///  secure printing setting. Those mode can be used by
        ///  system to show the restriction on another system (for example
        ///  on LANTAVO when a job for an LPD is received with a secure printing
        ///  pin value or a P8002-1 page scan with a RequirePin setting).
        /// </summary>
        None = 0,

        /// <summary>
        ///  The mode is used when it is requiered that the user
        ///  shell authenticate his job.
        /// </summary>
        RequireUser = 1,

        /// <summary>
        ///  The mode is used when it is requiered that the user
        ///  shell authenticate his job by using a pin number.
        /// </summary>
        RequirePin = 2
    }
}
