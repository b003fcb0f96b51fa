using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The resolution of an image in dots per inch, per axis.
/// </summary>
[DataContract(IsReference = true)]
public class Resolution
{
    [DataMember]
    public double HorizontalDpi
    {
        get;
        set;
    }

    [DataMember]
    public double VerticalDpi
    {
        get;
        set;
    }
}
