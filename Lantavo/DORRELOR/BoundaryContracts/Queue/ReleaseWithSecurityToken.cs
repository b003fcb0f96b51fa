namespace DORRELOR.BoundaryContracts.Queue
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     Information for <see cref="ReleaseRequestLevel.AsItWasSent" /> and a <see cref="RightsManagementMethod.OpenWithPassword" />.
    /// </summary>
    public class ReleaseWithSecurityToken
    {
        /// <summary>
        ///     Gets or sets the server-wide unique simple PIN or complex password.
        /// </summary>
        [Required]
        public string SecurityToken { get; set; } = string.Empty;
    }
}
