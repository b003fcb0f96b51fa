/*
 * PostScript dither modes numbered explicitly, from Unknown at zero through ForceBlack at eight.
 */
namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    public enum PostscriptDitherModeEx
    {
        Unknown = 0,
        Default = 1,
        Line = 2,
        MixPhoto = 3,
        MixLine = 4,
        Tempered = 5,
        Stochastic = 6,
        DoubleDot = 7,
        ForceBlack = 8
    }
}
