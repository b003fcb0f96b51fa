namespace DORRELOR.BoundaryContracts.Queue
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    ///     Moves job in queue very likely done via drag and drop operation.
    /// </summary>
    public class QueueItemMoveRequestParameter
    {
        /// <summary>
        ///     Gets or sets job ids.
        /// </summary>
        public ICollection<string> JobIdentifiers { get; } = new Collection<string>();

        /// <summary>
        ///     Gets or sets a value indicating whether this is a move request or a absolute set position.
        ///     A value of 'false' = absolute. 'true' = relative.
        /// </summary>
        public bool MoveRelatively { get; set; }

        /// <summary>
        ///     Gets or sets either absolute value for the index or relative value to shift the items to the top or bottom.
        /// </summary>
        public int Value { get; set; }
    }
}
