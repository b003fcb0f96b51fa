/*
 * Output color modes; Unknown is the implicit zero default.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum ColorMode
    {
        Unknown,
        Automatic,
        BlackWhite,
        Gray,
        Color
    }
}
