using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     CmykFloatTuple class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CmykFloatTuple
    {
        /// <summary>
        ///     Gets or sets cyan value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0D)]
        [DataMember]
        public double Cyan { get; set; }

        /// <summary>
        ///     Gets or sets magenta value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0D)]
        [DataMember]
        public double Magenta { get; set; }

        /// <summary>
        ///     Gets or sets yellow value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0D)]
        [DataMember]
        public double Yellow { get; set; }

        /// <summary>
        ///     Gets or sets black value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Black { get; set; }
    }
}
