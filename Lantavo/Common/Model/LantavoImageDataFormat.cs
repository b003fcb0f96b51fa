namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The image data format of a source file.
    /// </summary>
    public enum LantavoImageDataFormat
    {
        Undefined,
        Tiff,
        Postscript
    }
}
