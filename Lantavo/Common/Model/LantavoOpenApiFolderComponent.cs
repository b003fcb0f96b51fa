namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Part of the folder an error code names.
    /// </summary>
    public enum LantavoOpenApiFolderComponent
    {
        None,
        Cover,
        Jam,
        Dust,
        Binder,
        Folding,
        Stacking,
        TongueFeed,
        Undefined,
    }
}
