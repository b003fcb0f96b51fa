namespace DORRELOR.BoundaryContracts.Scanner;

using DORRELOR.BoundaryContracts.Settings;

/// <summary>
/// Contains specific scanner information.
/// </summary>
public class ScannerInformation
{
    /// <summary>
    /// Gets or sets the unique internal identifier of the scanner device.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the scanner device display name.
    /// </summary>
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the scanner device localization key.
    /// </summary>
    public string LocalizationKey { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the firmware version of the scanner device.
    /// If the value is <see cref="string.Empty"/> the version will be unavailable
    /// because of the instability of the feature implementation and network communication.
    /// </summary>
    public string FirmwareVersion { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the manufacturer name of the scanner device.
    /// If the value is <see cref="string.Empty"/> the manufacturer will be unavailable
    /// because of the instability of the feature implementation and network communication.
    /// </summary>
    public string Manufacturer { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the serial number of the scanner device.
    /// If the value is <see cref="string.Empty"/> the serial number will be unavailable
    /// because of the instability of the feature implementation and network communication.
    /// </summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the minimum (filtered) scanner size.
    /// </summary>
    public ScannerSize MinimumSize { get; set; } = new ();

    /// <summary>
    /// Gets or sets the maximum (filtered) scanner size.
    /// </summary>
    public ScannerSize MaximumSize { get; set; } = new ();

    /// <summary>
    /// Gets or sets the scanner speed of the scanner device.
    /// </summary>
    public ScanSpeed ScanSpeed { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether the start button is enabled.
    /// </summary>
    public bool StartButtonIsEnabled { get; set; }
    
    /// <summary>
    /// Gets or sets a value indicating whether the white balance is available.
    /// If the value is false the <see cref="ProcessScanAsync"/> ignoring the white balance processing.
    /// </summary>
    public bool WhiteBalanceIsAvailable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the slow speed is available.
    /// </summary>
    public bool SlowSpeedIsAvailable { get; set; }
}

/// <summary>
/// Contains specific scanner setting.
/// </summary>
public class ScannerSetting2
{
    /// <summary>
    /// Gets or sets a value indicating whether the start button is enabled.
    /// </summary>
    public bool StartButtonIsEnabled { get; set; }

    /// <summary>
    /// Gets or sets the scan speed.
    /// </summary>
    public ScanSpeed ScanSpeed { get; set; }
}
