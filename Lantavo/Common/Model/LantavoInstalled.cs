namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Whether the driver of a described scanner is installed.
    /// </summary>
    public enum LantavoInstalled
    {
        NotInstalled,
        Installed
    }
}
