/*
 * Antialiasing modes; FourPixel is 4, not 3, so the values are not consecutive.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum PostscriptAntialiasingMode
    {
        Unknown = 0,
        None = 1,
        TwoPixel = 2,
        FourPixel = 4
    }
}
