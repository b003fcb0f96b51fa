namespace DORRELOR.BoundaryContracts.Printer;

/// <summary>
/// Media can be grouped by groups, e.g. images of ISO/A media can be bought from one media group and
/// ISO/B media from another one.
/// </summary>
[Flags]
public enum MediaSizeGroups
{
    /// <summary>
    /// Each group is one bit, so one value allows several groups; for example ISOA | ISOB is 8 + 16
    /// = 24. Zero names no group.
    /// </summary>
    Unknown    = 1 << 0,
    ANSI       = 1 << 1,
    ARCH       = 1 << 2,
    ISOA       = 1 << 3,
    ISOB       = 1 << 4,
    JISB       = 1 << 5,
    MiscUS     = 1 << 6,
    Misc       = 1 << 7,
    CHNA       = 1 << 8,
    OTHER1     = 1 << 9,
    OTHER2     = 1 << 10,
    OTHER3     = 1 << 11,
}
