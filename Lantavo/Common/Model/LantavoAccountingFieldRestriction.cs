namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// How an accounting field is restricted for the user.
    /// </summary>
    public enum LantavoAccountingFieldRestriction
    {
        Unknown = 0,
        None = 1,
        Required = 2,
        DropDown = 3,
        NeedsPassword = 4
    }
}
