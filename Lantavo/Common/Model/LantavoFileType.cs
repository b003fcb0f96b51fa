namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The type of a source file.
    /// </summary>
    public enum LantavoFileType
    {
        Unknown,
        PageImage,
        PagePdf,
        Postscript
    }
}
