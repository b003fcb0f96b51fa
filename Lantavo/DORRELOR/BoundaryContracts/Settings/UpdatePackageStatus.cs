namespace DORRELOR.BoundaryContracts.Settings
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    ///     Returns the state and comments of the verification.
    /// </summary>
    [DataContract]
    public class UpdatePackageStatus
    {
        /// <summary>
        ///     Gets or sets the verified flag.
        /// </summary>
        [DataMember]
        public bool? Verified { get; set; }

        /// <summary>
        ///     Gets or sets the version number.
        /// </summary>
        [DataMember]
        public string VersionNumber { get; set; } = string.Empty;

        /// <summary>
        ///     Gets or sets the comments.
        /// </summary>
        [DataMember]
        public Collection<string> Comments { get; set; } = new ();

        /// <summary>
        ///     Gets or sets the comment localization keys.
        /// </summary>
        [DataMember]
        public Collection<string> CommentLocalizationKeys { get; set; } = new ();
    }
}
