namespace DORRELOR.BoundaryContracts.Scanner
{
    /// <summary>
    ///     ScannerCounter.
    /// </summary>
    public class ScannerCounter
    {
        /// <summary>
        ///     Gets or sets the scanned color area in square meters.
        /// </summary>
        public double ColorArea { get; set; }

        /// <summary>
        ///     Gets or sets the scanned mono area in square meters.
        /// </summary>
        public double MonoArea { get; set; }

        /// <summary>
        ///     Gets or sets the scanned run length.
        /// </summary>
        public double RunLength { get; set; }

        /// <summary>
        ///     Gets or sets the total scanned pages.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        ///     Gets or sets the mono scanned pages.
        /// </summary>
        public int MonoCount { get; set; }

        /// <summary>
        ///     Gets or sets the color scanned pages.
        /// </summary>
        public int ColorCount { get; set; }
    }
}
