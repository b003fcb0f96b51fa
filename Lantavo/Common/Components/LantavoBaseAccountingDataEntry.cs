namespace De.Lantavo.Common.Components
{
    /// <summary>
    /// Base of the accounting records of the jobs.
    /// </summary>
    public class LantavoBaseAccountingDataEntry
    {
    }
}
