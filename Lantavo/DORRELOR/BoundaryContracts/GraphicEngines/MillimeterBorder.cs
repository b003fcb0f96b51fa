/*
 * A record of four double edge values. Equality is by value, so two borders with equal Left,
 * Right, Top and Bottom are Equal, and a with expression copies one while changing single edges.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public record MillimeterBorder
{
    [DataMember]
    public double Left
    {
        get;
        set;
    }

    [DataMember]
    public double Right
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

    [DataMember]
    public double Bottom
    {
        get;
        set;
    }
}
