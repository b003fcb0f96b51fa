namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    /// External image data formats with explicit int values; None is zero and therefore the
    /// default.
    /// </summary>
    public enum ImageDataFormatExternal : int
    {
        None = 0x00000000,
        Gray1Bit = 0x40000001,
        Gray8Bit = 0x40000008,
        Cmyk1Bit = 0x10000001,
        Cmyk8Bit = 0x10000008,
        Rgb8Bit = 0x20000008
    }
}
