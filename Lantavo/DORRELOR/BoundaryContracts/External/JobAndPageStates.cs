using System;

namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    /// Each state is its own bit, so several can hold at once, e.g. Printing | Paused = 576. None
    /// (0) means no bit is set.
    /// </summary>
    [Flags]
    public enum JobAndPageStates : int
    {
        /// <summary>None</summary>
        None = 0,

        /// <summary>Was intermediate</summary>
        WasIntermediate = 1,

        /// <summary>Error</summary>
        Error = 2,

        /// <summary>Cancel</summary>
        Cancel = 4,

        /// <summary>Done</summary>
        Done = 8,

        /// <summary>Folding</summary>
        Folding = 16,

        /// <summary>Coasting</summary>
        Coasting = 32,

        /// <summary>Printing</summary>
        Printing = 64,

        /// <summary>Processing</summary>
        Processing = 128,

        /// <summary>Waiting</summary>
        Waiting = 256,

        /// <summary>Paused</summary>
        Paused = 512,

        /// <summary>
        ///  The pages are not printed, or processed.
        /// </summary>
        DoNotPrint = 1024,

        /// <summary>Has not been submitted</summary>
        NotSubmitted = 2048
    };
}
