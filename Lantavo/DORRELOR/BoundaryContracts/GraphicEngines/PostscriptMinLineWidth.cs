/*
 * Minimum line widths; OnePixel is 2, so values do not equal pixel counts.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum PostscriptMinLineWidth
    {
        Unknown = 0,
        Default = 1,
        OnePixel = 2,
        TwoPixel = 3,
        ThreePixel = 4
    }
}
