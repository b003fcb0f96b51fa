namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Color spaces for color management, numbered implicitly from Unknown at zero.
    /// </summary>
    public enum ColorManagementColorSpace
    {
        Unknown,
        Lab,
        Rgb,
        Cmyk,
        CmykDirect,
        Grey
    }
}
