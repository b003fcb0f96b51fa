namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Unit system of a printer's counters.
    /// </summary>
    public enum LantavoUnitSystem
    {
        Unknown,
        Metric,
        Imperial,
    }
}
