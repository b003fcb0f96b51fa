using System;


namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Stored as ushort to match the U2 field in DorrelorPrinterSetting. Compare these as whole values,
    /// since LowTemperature (0x3) overlaps bit-wise with other combinations.
    /// </summary>
    [Flags]
    internal enum OpenApiPrinterSettingEnvironmentSettingValue : ushort
    {
        Normal = 0x0000,
        LowTemperature = 0x0003,
        HighTemperatureHighHumidity = 0x0004
    }
}
