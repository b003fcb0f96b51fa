/*
 * Serializable file-format options: the DWF minimum line weight and the name of a fallback font.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [DataContract(IsReference = true)]
    public class FileFormatSettings
    {
        [DataMember]
        public int DwfMinimumLineWeight { get; set; }

        [DataMember]
        public string FallbackFont { get; set; }
    }
}
