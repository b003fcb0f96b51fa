/*
 * Holds one Lab color as three numbers: ValueL is a byte limited to 0 through 255, while ValueA
 * and ValueB are signed shorts that can be negative.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class LabColorValue
{
    [DataMember]
    public byte ValueL
    {
        get;
        set;
    }

    [DataMember]
    public short ValueA
    {
        get;
        set;
    }

    [DataMember]
    public short ValueB
    {
        get;
        set;
    }
}
