namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Whether a medium is a cut sheet or roll stock.
    /// </summary>
    public enum LantavoMediaCutType
    {
        RollStock,
        CutSheet,
    }
}
