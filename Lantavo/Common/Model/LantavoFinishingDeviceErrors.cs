/*
 * Gives each finishing device fault its own bit, so one value can hold several faults at once, and
 * each fault is tested by masking its bit.
 */
namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Error flags of a finishing device (folder, stacker).
    /// </summary>
    [Flags]
    public enum LantavoFinishingDeviceErrors
    {
        None = 0,
        BinderFailure = 1 << 0,
        CommunicationFailed = 1 << 1,
        CoverOpen = 1 << 2,
        DeviceError = 1 << 3,
        DustFailure = 1 << 4,
        Empty = 1 << 5,
        FoldingFailure = 1 << 6,
        Full = 1 << 7,
        JamFailure = 1 << 8,
        PaperJam = 1 << 9,
        SetupError = 1 << 10,
        StackingFailure = 1 << 11,
        /// <summary>
        /// TongueFeed is bit 12, which is 4096; a value holding it and PaperJam (512) is 4608.
        /// </summary>
        TongueFeed = 1 << 12,
    }
}
