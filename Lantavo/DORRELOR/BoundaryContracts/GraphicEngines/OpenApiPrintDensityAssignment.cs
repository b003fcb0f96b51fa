/*
 * Binds one density mode from the Printer namespace to four signed short values named K, C, M and
 * Y. The class does not stop two entries in a list from naming the same Mode.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class OpenApiPrintDensityAssignment
{
    [DataMember]
    public Printer.OpenApiPrintDensity Mode
    {
        get;
        set;
    }

    [DataMember]
    public short ValueK
    {
        get;
        set;
    }

    [DataMember]
    public short ValueC
    {
        get;
        set;
    }

    [DataMember]
    public short ValueM
    {
        get;
        set;
    }

    [DataMember]
    public short ValueY
    {
        get;
        set;
    }
}
