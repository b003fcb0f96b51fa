/*
 * A point given by two doubles, Left and Top, both zero for a new instance.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class MillimeterPosition
{
    [DataMember]
    public double Left
    {
        get;
        set;
    }

    [DataMember]
    public double Top
    {
        get;
        set;
    }
}
