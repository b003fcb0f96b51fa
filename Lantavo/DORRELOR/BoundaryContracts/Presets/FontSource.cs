/*
 * Says whether fonts come from the system or Ghostscript; Unknown is zero.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public enum FontSource
{
    Unknown,
    System,
    Ghostscript
}
