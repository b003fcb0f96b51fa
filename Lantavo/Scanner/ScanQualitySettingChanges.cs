/*
 * Bit flags that combine: ColorModeChanged | ScannerSpecificChanged gives 5.
 */
using System;

#nullable enable
namespace De.Lantavo.Scanner
{
    [Flags]
    public enum ScanQualitySettingChanges
    {
        ColorModeChanged = 1,
        FilterChainChanged = 2,
        ScannerSpecificChanged = 4
    }
}
