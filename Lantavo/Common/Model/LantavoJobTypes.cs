namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The kinds of a job; combined as flags when asking for several.
    /// </summary>
    [Flags]
    public enum LantavoJobTypes
    {
        None = 0,
        Print = 1,
        Copy = 2,
        Scan = 4
    }
}
