/*
 * Colour indices stored as short: the four colours are numbered 0–3, and -1 means Undefined.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiColorCode : short
    {
        Black = 0x0000,
        Cyan = 0x0001,
        Magenta = 0x0002,
        Yellow = 0x0003,
        Undefined = -1
    }
}
