/*
 * Width and Height as long values, which can hold counts beyond the int limit of about 2.1
 * billion.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PixelSize
{
    [DataMember]
    public long Width
    {
        get;
        set;
    }

    [DataMember]
    public long Height
    {
        get;
        set;
    }
}
