namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Empty flags of the folder.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiFolderEmpty
    {
        None = 0,
        TabApplicator = 1 << 0,
        StackConveyor = 1 << 1,
    }
}
