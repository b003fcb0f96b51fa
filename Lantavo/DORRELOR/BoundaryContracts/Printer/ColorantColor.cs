/*
 * Names colorant colors with explicit values 0 to 21, Undefined being 0; because each value is
 * explicit, reordering the members does not renumber them.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum ColorantColor
{
    Undefined = 0,
    Black = 1,
    PhotoBlack = 2,
    MatteBlack = 3,
    Cyan = 4,
    Magenta = 5,
    Yellow = 6,
    LightCyan = 7,
    LightMagenta = 8,
    LightYellow = 9,
    LighterCyan = 10,
    LighterMagenta = 11,
    Red = 12,
    Green = 13,
    Blue = 14,
    GreyLightBlack = 15,
    LightGrey = 16,
    DarkGrey = 17,
    Orange = 18,
    Violet = 19,
    Grey = 20,
    LightOrange = 21
}
