using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Information about the content of an XML file, part of its <see cref="LantavoHeader"/>.
    /// </summary>
    [DataContract]
    public class LantavoXmlFileInfo
    {
        /// <summary>
        /// Gets or sets the version of the file's content.
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Version { get; set; }
    }
}
