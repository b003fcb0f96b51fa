using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     CmyFloatTuple class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CmyFloatTuple
    {
        /// <summary>
        ///     Gets or sets cyan value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Cyan { get; set; }

        /// <summary>
        ///     Gets or sets magenta value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Magenta { get; set; }

        /// <summary>
        ///     Gets or sets yellow value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Yellow { get; set; }
    }
}
