namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Mirroring of the scanned image.
    /// </summary>
    public enum LantavoMirroring
    {
        None,
        Mirrored
    }
}
