using System.Xml.Serialization;

namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A width (X) and length (Y) in millimeters, as in a scanner description.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoSizeTuple
    {
        [XmlAttribute]
        public double X { get; set; }

        [XmlAttribute]
        public double Y { get; set; }
    }
}
