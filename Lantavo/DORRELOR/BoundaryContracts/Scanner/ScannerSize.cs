namespace DORRELOR.BoundaryContracts.Scanner
{
    /// <summary>
    ///     Contains specific scanner size.
    /// </summary>
    public class ScannerSize
    {
        /// <summary>
        ///     Gets or sets a value that indicates the scanner width in millimeter.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        ///     Gets or sets a value that indicates the scanner height in millimeter.
        /// </summary>
        public double Height { get; set; }
    }
}
