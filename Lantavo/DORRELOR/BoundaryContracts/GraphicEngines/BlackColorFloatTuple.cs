using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     BlackColorFloatTuple class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class BlackColorFloatTuple
    {
        /// <summary>
        ///     Gets or sets the color value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Color { get; set; }

        /// <summary>
        ///     Gets or sets the black value.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public double Black { get; set; }
    }
}
