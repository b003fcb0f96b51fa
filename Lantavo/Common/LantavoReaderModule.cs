using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace De.Lantavo.Common
{
    /// <summary>
    /// The module that reads an XML file, part of its <see cref="LantavoHeader"/>.
    /// </summary>
    [DataContract]
    public class LantavoReaderModule
    {
        /// <summary>
        /// Gets or sets the name of the module, e.g. "ScannerInfoNG".
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Name { get; set; }
    }
}
