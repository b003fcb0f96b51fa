/*
 * Pairs a compression method with an optional integer value; Value stays null when none is set.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [DataContract(IsReference = true)]
    public class FileFormatOutputCompression
    {
        [DataMember]
        public FileCompressionMethod Method { get; set; }

        [DataMember]
        public int? Value { get; set; }
    }
}
