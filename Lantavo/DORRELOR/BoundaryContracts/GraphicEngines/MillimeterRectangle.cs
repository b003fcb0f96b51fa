/*
 * A rectangle kept as an origin (Left, Top) and an extent (Width, Height), all doubles. Nothing
 * checks that Width or Height is non-negative.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class MillimeterRectangle
{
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

    [DataMember]
    public double Left
    {
        get;
        set;
    }

    public MillimeterRectangle()
    {
    }

    /// <summary>
    /// Arguments come left, top, width, height. For example, new MillimeterRectangle(10, 20, 100,
    /// 50) gives Left 10, Top 20, Width 100 and Height 50.
    /// </summary>
    public MillimeterRectangle(double left, double top, double width, double height)
    {
        Top = top;
        Width = width;
        Height = height;
        Left = left;
    }
}
