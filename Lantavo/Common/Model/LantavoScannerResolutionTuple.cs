using System.Xml.Serialization;

namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// A resolution in dots per inch; X is the horizontal one.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoScannerResolutionTuple
    {
        [XmlAttribute]
        public double X { get; set; }

        public LantavoScannerResolutionTuple()
        {
        }

        public LantavoScannerResolutionTuple(double x)
        {
            X = x;
        }
    }
}
