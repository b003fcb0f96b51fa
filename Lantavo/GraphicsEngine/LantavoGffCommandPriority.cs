namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Priority of the command (used for type safety).
    /// </summary>
    public enum LantavoGffCommandPriority
    {
        /// <summary>
        /// The unknown prioritiy
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// The low priority
        /// </summary>
        Low,
        /// <summary>
        /// The medium priority
        /// </summary>
        Medium,
        /// <summary>
        /// The high priority
        /// </summary>
        High,
        /// <summary>
        /// The priority of an open execute command, of which only one runs at a time
        /// </summary>
        open
    }
}
