namespace DORRELOR.BoundaryContracts.Common
{
    /// <summary>
    /// Unknown is zero, so an unset MediaIdentifier.TagType reads as Unknown. NewTag marks a read
    /// in progress.
    /// </summary>
    public enum TagType
    {
        /// <summary>Unknown</summary>
        Unknown=0,

        /// <summary>System tag, using the [host]/GetMediaTags/Tag1 respectively</summary>
        SystemTag = 1,

        /// <summary>
        /// User tag, using the [host]/GetMediaTags/Tag2 respectively
        /// </summary>
        UserTag = 2,

        /// <summary>
        ///  A new tag is currently being read.
        /// </summary>
        NewTag = 3,
    }
}
