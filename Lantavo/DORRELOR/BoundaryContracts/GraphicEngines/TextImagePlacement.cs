/*
 * Where text sits relative to an image; Unknown is the zero default.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum TextImagePlacement
    {
        Unknown,
        TextIsRight,
        TextIsLeft,
        TextIsTop,
        TextIsBottom,
        TextIsCenter
    }
}
