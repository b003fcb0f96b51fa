using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// A rectangle given relative to the size of its page: 0 is the left or top edge, 1 the full width or height.
/// </summary>
[DataContract(IsReference = true)]
public class RelativeRectangle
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

    public RelativeRectangle(double left, double top, double width, double height)
    {
        Left = left;
        Top = top;
        Width = width;
        Height = height;
    }
}
