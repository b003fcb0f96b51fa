using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     DitheringGamma class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DitheringGamma
    {
        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(1.0D)]
        [DataMember]
        public double Value { get; set; } = 1.0D;

        /// <summary>
        ///     Gets or sets the gamma function value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(GammaFunction.Standard)]
        [DataMember]
        public GammaFunction Function { get; set; } = GammaFunction.Standard;
    }
}
