/*
 * Flags for what a folder can do, one bit each, so options combine with bitwise OR; None means
 * none.
 */
namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Options of a folder.
    /// </summary>
    [Flags]
    public enum LantavoFolderOptions
    {
        None = 0,
        CutPaper = 1 << 0,
        DoubleFold = 1 << 1,
        Fold = 1 << 2,
        HangTongue = 1 << 3,
        Rotate = 1 << 4,
        Stack = 1 << 5,
        StackSort = 1 << 6,
    }
}
