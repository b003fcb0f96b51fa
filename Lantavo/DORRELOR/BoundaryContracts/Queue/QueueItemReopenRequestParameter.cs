namespace DORRELOR.BoundaryContracts.Queue
{
    /// <summary>
    /// Information for <see cref="RightsManagementMethod.OpenWithPassword"/>.
    /// </summary>
    public class QueueItemReopenRequestParameter
    {
        /// <summary>
        /// Gets or sets the server-wide unique simple PIN or complex password.
        /// </summary>
        public string SecurityToken { get; set; } = string.Empty;
    }
}
