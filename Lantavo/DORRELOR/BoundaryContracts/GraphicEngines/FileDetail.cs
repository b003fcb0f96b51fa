/*
 * Serializable description of one input file: its page details and fonts as collections, plus its
 * file type, image data format, page count, original and file-pool names, and size in bytes.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [DataContract(IsReference = true)]
    public class FileDetail
    {
        /// <summary>
        /// Both collections are created with the object and have private setters, so callers fill
        /// them in place instead of replacing them.
        /// </summary>
        [DataMember]
        public Collection<PageDetail> PageDetails { get; private set; } = new Collection<PageDetail>();

        [DataMember]
        public Collection<Font> Fonts { get; private set; } = new Collection<Font>();

        [DataMember]
        public FileType FileType { get; set; }

        [DataMember]
        public ImageDataFormat ImageDataFormat { get; set; }

        [DataMember]
        public int TotalNumberOfPages { get; set; }

        [DataMember]
        public string OriginalFileName { get; set; }

        [DataMember]
        public string FilePoolFileName { get; set; }

        [DataMember]
        public ulong FileSizeInBytes { get; set; }
    }
}
