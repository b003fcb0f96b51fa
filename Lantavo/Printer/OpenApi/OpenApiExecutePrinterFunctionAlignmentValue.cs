/*
 * Two alignment choices numbered from 1, so the default enum value 0 matches neither member.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiExecutePrinterFunctionAlignmentValue
    {
        DensityAdjust = 0x0001,
        LedHeadJointAdjust = 0x0002,
    }
}
