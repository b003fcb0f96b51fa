/*
 * HPGL line end cap styles; FromFile comes first, so it is the zero default.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum HpglLineEndCap
    {
        FromFile,
        Butt,
        Square,
        Triangular,
        Round
    }
}
