/*
 * Chooses how output is split into panels: by size, by count, individually, or automatically.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum PanelMode
{
    Unknown,
    NoPaneling,
    BySize,
    ByCount,
    Individual,
    AutomaticByCount,
    AutomaticBySize
}
