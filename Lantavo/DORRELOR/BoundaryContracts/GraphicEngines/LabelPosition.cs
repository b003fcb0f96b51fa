/*
 * Twelve label positions, three per page edge, numbered from one after Unknown; on the left edge
 * LeftBottom is 11 and LeftCenter 12.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum LabelPosition
    {
        /// <summary>Not defined</summary>
        Unknown = 0,

        TopLeft,
        TopCenter,
        TopRight,
        RightTop,
        RightCenter,
        RightBottom,
        BottomRight,
        BottomCenter,
        BottomLeft,
        LeftTop,
        LeftBottom,
        LeftCenter
    }
}
