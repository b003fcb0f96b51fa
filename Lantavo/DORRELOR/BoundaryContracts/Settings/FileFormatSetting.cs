/*
 * Holds file format options: minimum DWF line weight, an HDI border switch, color detection, font
 * fallback and excluded extensions.
 */
using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Settings;

public class FileFormatSetting
{
    public int DwfMinimumLineWeight { get; set; }
    public bool HdiIgnoreBorder { get; set; }
    public bool DetectColor { get; set; }
    public bool EnableFontFallbackOverwrite { get; set; }
    public string? FallbackFont { get; set; }

    /// <summary>
    /// The collection is get-only, so callers add to the existing one.
    /// </summary>
    public Collection<string> ExcludedFileExtensions { get; } = new Collection<string>();
}
