namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The location of the printer's exit tray.
    /// </summary>
    public enum LantavoExitTrayLocation
    {
        Unknown,
        Front,
        Rear,
        Top
    }
}
