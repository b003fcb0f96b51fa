/*
 * Gamma function choices; XmlType places them in a fixed XML namespace when serialized.
 */
using System;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [Serializable,XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public enum GammaFunction
    {
        Unknown,
        Standard,
        Classic,
        Sigmoid
    }
}
