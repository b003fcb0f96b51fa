namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The keys of the icons of an accounting tier entry.
    /// </summary>
    public enum LantavoAccountingTierEntryIconKey
    {
    }
}
