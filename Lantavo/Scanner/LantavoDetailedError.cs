namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Detailed error of the scanner, taken from its sense data.
    /// </summary>
    public enum LantavoDetailedError
    {
        NoSense,
        DocumentCoverOpen,
        SkewError,
        JammingAtDocumentFeed,
        Shade,
        Reservation,
        ReservationWithEmpty,
        Other
    }
}
