/*
 * A record of Width and Height doubles. Equality is by value, so two sizes with equal numbers are
 * Equal.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public record MillimeterSize
{
    [DataMember]
    public double Width
    {
        get;
        set;
    }

    [DataMember]
    public double Height
    {
        get;
        set;
    }
}
