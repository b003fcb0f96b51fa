/*
 * Carries a scanner's physical, minimal and maximal resolution tuples for XML serialization, in a
 * fixed XML namespace and in a fixed element order.
 */
using System.Xml.Serialization;

namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The physical, smallest and largest resolution of a scanner.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public class LantavoScannerResolution
    {
        /// <summary>
        /// The Order values pin the element sequence to physical, minimal, then maximal.
        /// </summary>
        [XmlElement(Order = 0)]
        public LantavoScannerResolutionTuple PhysicalResolution { get; set; }

        [XmlElement(Order = 1)]
        public LantavoScannerResolutionTuple MinimalResolution { get; set; }

        [XmlElement(Order = 2)]
        public LantavoScannerResolutionTuple MaximalResolution { get; set; }
    }
}
