namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Unit of the remaining paper of a feeder.
    /// </summary>
    public enum LantavoFeederUnit
    {
        Unknown,
        Sheets,
    }
}
