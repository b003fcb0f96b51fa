/*
 * Identifies a preset category; each of the fifteen members carries an explicit value from 0 to
 * 14.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum PresetType
{
    PrintQuality = 0,
    ScanQuality = 1,
    Stamp = 2,
    PostScript = 3,
    Scaling = 4,
    Folding = 5,
    Hpgl = 6,
    Media = 7,
    JobSheet = 8,
    PageSize = 9,
    PrintTemplate = 10,
    ScanTemplate = 11,
    CopyTemplate = 12,
    TechnicalLabel = 13,
    FileFormat = 14
}
