/*
 * Job scan quality settings: separate color and mono filter chains, flags enabling color and
 * black-and-white or gray output with its mode, scanner-specific settings and scanner id.
 */
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Presets;

public class ScanQualityJobSettings
{
    public FilterChain FilterChainColor { get; set; } = new();

    public FilterChain FilterChainMono { get; set; } = new();

    public bool ColorActive { get; set; }

    public bool BlackAndWhiteOrGrayActive { get; set; }

    public ColorMode BlackAndWhiteOrGrayMode { get; set; }

    public ScannerSpecificSetting ScannerSetting { get; set; } = new();

    public int ScannerId { get; set; }
}
