namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The type of a printer's feeder.
    /// </summary>
    public enum LantavoFeederType
    {
        BypassFeeder,
        TrayFeeder,
        RollFeeder
    }
}
