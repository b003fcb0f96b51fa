using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Mono, gray and colour output each take their own compression. Any of them may be null, since
    /// nothing sets a default.
    /// </summary>
    [DataContract(IsReference = true)]
    public class FileFormatOutputSettings
    {
        /// <summary>
        /// This is the output format, not the input ImageDataFormat used in FileDetail.
        /// </summary>
        [DataMember]
        public ImageDataOutputFormat ImageDataFormat { get; set; }

        /// <summary>
        ///     FileCompression allows to specify the output file compression
        ///     method.
        /// </summary>
        [DataMember]
        public FileFormatOutputCompression FileCompressionMono { get; set; }

        /// <summary>
        ///     FileCompression allows to specify the output file compression
        ///     method.
        /// </summary>
        [DataMember]
        public FileFormatOutputCompression FileCompressionGray { get; set; }

        /// <summary>
        ///     FileCompression allows to specify the output file compression
        ///     method.
        /// </summary>
        [DataMember]
        public FileFormatOutputCompression FileCompressionColor { get; set; }

        /// <summary>
        ///     Title defines the title of the document.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        ///     Author defines the author of the document.
        /// </summary>
        [DataMember]
        public string Author { get; set; }

        /// <summary>
        ///     Subject defines the subject of the document.
        /// </summary>
        [DataMember]
        public string Subject { get; set; }

        /// <summary>
        ///     Keywords defines the keywords of the document.
        /// </summary>
        [DataMember]
        public string Keywords { get; set; }

        /// <summary>
        ///     OwnerPassword is the password to the document and allows to
        ///     remove all security flags.
        /// </summary>
        [DataMember]
        public string OwnerPassword { get; set; }

        /// <summary>
        ///     UserPassword is the password to the document and allows reading
        ///     the document after successful authentication. If the value is
        ///     Empty only the settings in PermissionFilter will be used to
        ///     secure the document.
        /// </summary>
        [DataMember]
        public string UserPassword { get; set; }

        /// <summary>
        ///     Comments.
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        ///     Copyright.
        /// </summary>
        [DataMember]
        public string Copyright { get; set; }

        /// <summary>
        ///     If true the document may be printed.
        /// </summary>
        [DataMember]
        public bool? AllowPrinting { get; set; }

        /// <summary>
        ///     If true the document may be modified.
        /// </summary>
        [DataMember]
        public bool? AllowModification { get; set; }

        /// <summary>
        ///     If true annotations/signatures may be added.
        /// </summary>
        [DataMember]
        public bool? AllowAnnotationsSignatures { get; set; }

        /// <summary>
        ///     If true graphic extraction may be used.
        /// </summary>
        [DataMember]
        public bool? AllowGraphicExtraction { get; set; }
    }
}
