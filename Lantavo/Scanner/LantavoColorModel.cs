namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Colour model of the preview image.
    /// </summary>
    public enum LantavoColorModel
    {
        BlackAndWhite,
        RGB
    }
}
