namespace DORRELOR.BoundaryContracts.Job
{
    /// <summary>
    ///  Aspect ratios are used to locate the right caterpillar (for engineering scanner
    ///  that offering several inputs with continuous media).
    ///  Also your copyspeed can depends on your aspectratio.
    /// </summary>
    public enum FileSizeDetectionMethod
    {
        /// <summary>Don't calculate aspect ratios.</summary>
        None = 0,
        /// <summary>Use aspect ratios without check on submit queue (NettyClient)/tandem server profile (IIS server).</summary>
        Normal = 1,
        /// <summary>Use aspect ratios with check on submit queue/tandem server profile plus update the queue/profile if the file was delayed.</summary>
        Extended = 2,
        /// <summary>The method to be used is decided by LANTAVO</summary>
        Automatic = 3
    }
}
