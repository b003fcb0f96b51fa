namespace DORRELOR.BoundaryContracts.Commons
{
    /// <summary>
    /// Two part measurement in millimeter.
    /// </summary>
    public class MillimeterSizeTuple
    {
        /// <summary>
        /// Both default to 0, so an unset size reads as zero by zero.
        /// </summary>
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
