namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The colour mode.
    /// </summary>
    public enum LantavoColorMode
    {
        Color,
        Gray,
        Bitonal,
        BitonalDither,
        BitonalThreshold
    }
}
