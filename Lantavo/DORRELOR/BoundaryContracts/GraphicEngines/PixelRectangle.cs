/*
 * A rectangle in long integers: an origin (Left, Top) and an extent (Width, Height).
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PixelRectangle
{
    [DataMember]
    public long Top
    {
        get;
        set;
    }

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

    [DataMember]
    public long Left
    {
        get;
        set;
    }

    public PixelRectangle()
    {
    }

    /// <summary>
    /// Arguments come top, width, height, left. For example, new PixelRectangle(20, 100, 50, 10)
    /// gives Top 20, Width 100, Height 50 and Left 10. MillimeterRectangle takes left first, so
    /// argument lists cannot be carried over between the two.
    /// </summary>
    public PixelRectangle(long top, long width, long height, long left)
    {
        Top = top;
        Width = width;
        Height = height;
        Left = left;
    }
}
