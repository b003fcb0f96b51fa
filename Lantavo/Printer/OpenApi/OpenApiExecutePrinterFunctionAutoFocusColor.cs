/*
 * Single-bit colour flags that combine with OR: all four give 0x0F, and K plus C gives 0x03.
 */
using System;

namespace De.Lantavo.Printer.OpenApi
{
    [Flags]
    internal enum OpenApiExecutePrinterFunctionAutoFocusColor
    {
        ColorK = 0x0001,
        ColorC = 0x0002,
        ColorM = 0x0004,
        ColorY = 0x0008
    }
}
