/*
 * File types numbered implicitly, Unknown first and Unreadable and Unlicensed last.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum FileType
    {
        Unknown,
        Raster,
        Hpgl,
        Postscript,
        Pdf,
        Dwf,
        LuraDoc,
        Unreadable,
        Unlicensed
    }
}
