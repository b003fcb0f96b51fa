/*
 * Two cleaning targets numbered from 1, so the default enum value 0 names neither.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiExecutePrinterFunctionPrinterCleaningValue
    {
        CoronaWire = 0x0001,
        LedHead = 0x0002,
    }
}
