/*
 * Power-saving modes numbered 0–3; 0 cancels sleep, so default(enum) is CancelSleep.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiExecutePrinterFunctionPowerSavingValue
    {
        CancelSleep = 0x0000,
        WarmSleep = 0x0001,
        ColdSleep = 0x0002,
        PowerOff = 0x0003
    }
}
