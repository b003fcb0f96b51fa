/*
 * Has the same four double edge members as MillimeterBorder but is declared as a class. Equals
 * therefore compares references, so two instances with equal values are not Equal, and there is no
 * with copying.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class MillimeterBorderPlain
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
