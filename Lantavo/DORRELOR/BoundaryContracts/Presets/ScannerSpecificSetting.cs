/*
 * Scanner-specific options such as read kind, background removal, automatic threshold, sharpness,
 * despeckle, brightness, contrast and threshold, with numeric levels held as bytes from 0 to 255.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class ScannerSpecificSetting
{
    public byte ReadKind { get; set; }

    public bool RemoveBackground { get; set; }

    public bool AutomaticThresholdMode { get; set; }

    public byte Sharpness { get; set; }

    public bool Despeckle { get; set; }

    public byte Brightness { get; set; }

    public byte Contrast { get; set; }

    public byte Threshold { get; set; }

    public DorrelorScanOriginalType DorrelorScanOriginalType { get; set; }
}
