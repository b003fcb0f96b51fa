using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Common
{
    // This is the identifier used between the NMR and LuraLANTAVO.

    public class MediaIdentifier
    {
        /// <summary>
        ///  MediaType (Bond, etc.) when LayoutType is roll and the ColorantType
        ///  for aditional cassette rolls (will be 0 for other layout types).
        /// </summary>
        public ColorantType ColorantType { get; set; }

        /// <summary>
        ///  For the base roll, the tag id, otherwise we use a tag id 
        ///  where 0=left cassette and 4=right cassette.  Not used
        ///  for other layout types.
        /// </summary>
        public int TagId { get; set; }

        /// <summary>
        ///  The tag type.
        /// </summary>
        public TagType TagType { get; set; }

        /// <summary>
        ///  The identifier of the media definition that specifies
        ///  that this media type is equal or newer than the specified
        ///  media version.
        /// </summary>
        public int MediaVersionId { get; set; }

        /// <summary>
        ///  An identifier that will match any of the media definitions
        ///  that are newer than a given version.
        /// </summary>
        public long MediaGroupId { get; set; }

        /// <summary>
        ///  Specific media identifier
        /// </summary>
        public long MediaId { get; set; }
    }
}
