namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// The scanner's own state as its document size data reports it.
    /// </summary>
    public class LantavoDorrelorScannerState
    {
        /// <summary>
        /// The start button has been pressed.
        /// </summary>
        public bool Start { get; set; }
    }
}
