namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// Colour mode of a scan window; the values are the ones the scanner accepts (0..2).
    /// </summary>
    public enum LantavoDorrelorColorMode
    {
        BlackWhite = 0,
        Gray = 1,
        Color = 2
    }
}
