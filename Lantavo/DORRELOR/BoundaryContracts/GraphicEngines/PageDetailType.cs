/*
 * Page content types with explicit values, Undefined at zero.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum PageDetailType
    {
        Undefined = 0,

        Raster = 1,

        Hpgl = 2,

        Postscript = 3,

        Pdf = 4,

        Dwf = 5
    }
}
