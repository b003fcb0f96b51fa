namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// Read kind of a scan window, the image processing for the original type; the values are the ones the scanner accepts (0..2).
    /// </summary>
    public enum LantavoDorrelorReadKind
    {
        LineMode = 0,
        LinePhotoMode = 1,
        PhotoMode = 2
    }
}
