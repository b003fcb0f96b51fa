namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// This is the main format, that is processed by licensing engine.
    /// Other formats are converted.
    /// </summary>
    public enum ImageDataFormat
    {
        /// <summary>
        /// ImageDataOutputFormat reuses these numbers and continues counting after Ldf.
        /// </summary>
        Undefined = 0x00,
        Bmp = 0x01,
        Jpeg = 0x02,
        Jpeg2000 = 0x03,
        Tiff = 0x04,
        BigTiff = 0x05,
        Gif = 0x06,
        Pdf = 0x07,
        Postscript = 0x08,
        Iff = 0x09,
        Tga = 0x0a,
        Pcx = 0x0b,
        Pcd = 0x0c,
        Png = 0x0d,
        Ldf = 0x0e,
        /// <summary>
        /// Hpgl = 18 stays above 15-17, which ImageDataOutputFormat takes for PdfA, CalG4 and Dwf.
        /// </summary>
        Hpgl=18
    }
}
