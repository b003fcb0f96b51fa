/*
 * Unsigned 32-bit codes identifying printer settings, grouped by upper word as 0x0000, 0x0001 and
 * 0x0002, plus a head-joint block.
 */
using System;

namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiPrinterSettingType : uint
    {
        HorizontalStartPosition = 0x00000015,
        DensityAdjust = 0x00000016,
        /// <summary>
        /// Obsolete without a message, so any use of DummyPrint raises a compiler warning.
        /// </summary>
        [Obsolete]
        DummyPrint = 0x00000017,
        PrintImageAreaExpansion = 0x00000018,
        EnvironmentSetting = 0x00000019,
        SpecialFunction = 0x0000001A,
        PeripheralSetting = 0x00010001,
        FolderEmergencyStop = 0x00010002,
        SecureFileShredding = 0x00020001,
        StopAfterShortPaper = 0x00020002,
        MediaQualityControl = 0x00020003,
        /// <summary>
        /// The four head-joint codes share the low byte 0x1E and step through 0x80–0x83 in the next
        /// byte, in Black, Cyan, Magenta, Yellow order.
        /// </summary>
        AdjustHeadJointBlack = 0x0000801E,
        AdjustHeadJointCyan = 0x0000811E,
        AdjustHeadJointMagenta = 0x0000821E,
        AdjustHeadJointYellow = 0x0000831E
    }
}
