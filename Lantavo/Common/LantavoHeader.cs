using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// The header at the top of the program's XML files: which version wrote it and which reader module reads it.
    /// </summary>
    [DataContract]
    public class LantavoHeader
    {
        /// <summary>
        /// The version of the header written by this program.
        /// </summary>
        public const int CurrentHeaderVersion = 1;

        /// <summary>
        /// Gets or sets the version of the header.
        /// </summary>
        [DataMember(Order = 0)]
        [XmlElement(Order = 0)]
        public string HeaderVersion { get; set; }

        /// <summary>
        /// Gets or sets the information about the file's content.
        /// </summary>
        [DataMember(Order = 1)]
        [XmlElement(Order = 1)]
        public LantavoXmlFileInfo XmlFile { get; set; } = new LantavoXmlFileInfo();

        /// <summary>
        /// Gets or sets the module that reads the file.
        /// </summary>
        [DataMember(Order = 2)]
        [XmlElement(Order = 2)]
        public LantavoReaderModule ReaderModule { get; set; } = new LantavoReaderModule();
    }
}
